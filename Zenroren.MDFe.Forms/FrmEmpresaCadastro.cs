/*
 * Loads a company into the registration form, lets the user edit its certificate, sync,
 * output-path and fiscal-integration settings, and saves it through IEmpresaService. A new record
 * is added when the form was opened without a company, and the stored record is updated otherwise.
 * The constructor resolves the services from the Unity container, builds the controls, fills the
 * state list and then copies both the company and the stored connection settings into the
 * controls. Salvar first probes the fiscal database when integration is checked, then reads the
 * certificate type from the three radio buttons and hands off to Incluir or Alterar. Those methods
 * write ConfigFile and close the form only after a valid save; otherwise they show the Flunt
 * notifications in a viewer. The connection probe writes the typed connection settings to
 * ConfigFile for the duration of the test and then restores the earlier values.
 */
using Flunt.Notifications;
using Zenroren.Contabil.Integracao.DataObjects;
using Zenroren.Contabil.Integracao.Datas.Repositories;
using Zenroren.Contabil.Integracao.Models;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using Zenroren.MDFe.Forms.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms
{
    public partial class FrmEmpresaCadastro : Form
    {
        /// <summary>
        /// Used by CkbPGDas_CheckedChanged to read the general configuration with id 1, and by
        /// ObterConfiguracaoGeral.
        /// </summary>
        private readonly IConfiguracaoGeralServico _configuracaoGeralServico;
        private readonly IEmpresaService _service;
        private readonly IEmpresaContabilRepository _empresaContabilRepository;
        /// <summary>
        /// The company the form was opened with; null means a new record. Salvar branches on it,
        /// and Alterar reloads the stored record by this company's document number instead of
        /// editing this instance.
        /// </summary>
        private Empresa _empresa;

        /// <summary>
        /// empresa may be null. PreencherTela then fills only the connection fields, and the other
        /// controls keep their designer defaults (A1 certificate, Produção environment, all panels
        /// hidden).
        /// </summary>
        public FrmEmpresaCadastro(Empresa empresa)
        {
            _service = StartUnity.container.Resolve<IEmpresaService>();
            _empresaContabilRepository = StartUnity.container.Resolve<IEmpresaContabilRepository>();
            _configuracaoGeralServico = StartUnity.container.Resolve<IConfiguracaoGeralServico>();
            _empresa = empresa;
            // Controls exist only after InitializeComponent, so filling the form must follow it.
            // The services are resolved earlier because PreencherTela may query the repository.
            InitializeComponent();
            new MoveTela(lblTituloForm, this);
            // This must run before PreencherTela so that cmbUf already holds the EEstado values
            // when empresa.UF is selected.
            PreencherUfs();
            PreencherTela(empresa);
        }

        public void PreencherUfs()
        {
            cmbUf.Sorted = true;
            // The items are the enum values themselves. SelectedItem can therefore be matched
            // against an EEstado value, and cmbUf.Text yields the enum name that Incluir and
            // Alterar pass on.
            cmbUf.DataSource = Enum.GetValues(typeof(EEstado));
        }

        public void PreencherEmpresasContabeis()
        {
            cmbEmpresaContabil.DisplayMember = "ToString";
            // ValueMember Id is what lets PreencherTela and LocalizarEmpresa select an entry by
            // assigning a company id to SelectedValue.
            cmbEmpresaContabil.ValueMember = "Id";
            // Throws on a bad path or connection. PreencherTela and BtnLocalizarContabilBd_Click
            // validate first; BtnCarregarEmpresas_Click does not.
            IEnumerable<EmpresaContabil> empresas = _empresaContabilRepository.ObterTodos(txtCaminhoContabilBd.Text);
            // Rebinding replaces the whole list and drops any earlier selection, so callers set
            // SelectedValue afterwards when they need one.
            cmbEmpresaContabil.DataSource = empresas;
        }

        /// <summary>
        /// Opens the current user's personal store with the given flags. The caller owns the
        /// returned store and is responsible for closing it.
        /// </summary>
        public X509Store ObterX509Store(OpenFlags openFlags)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(openFlags);
            return store;
        }

        /// <summary>
        /// Shows the Windows certificate picker over the current user's store and copies the chosen
        /// certificate's expiry date and serial number into the form. Any exception, including the
        /// one raised when the user cancels, is caught and discarded, and the fields keep their
        /// values.
        /// </summary>
        public void SelecionarCertificadoDigital()
        {
            try
            {
                X509Store store = ObterX509Store(OpenFlags.OpenExistingOnly);
                // FindByTimeValid with DateTime.Now keeps only certificates that are within their
                // validity dates at this moment. Because validOnly is true, each certificate must
                // also pass validation to be listed.
                X509Certificate2Collection selecionados = X509Certificate2UI.SelectFromCollection(
                    store.Certificates.Find(X509FindType.FindByTimeValid, DateTime.Now, true),
                    "Certificados válidos:",
                    "Selecione o certificado que deseja usar",
                    X509SelectionFlag.SingleSelection);

                // An empty selection, which is what a cancelled dialog returns, jumps to the catch
                // block, so no field changes.
                if (selecionados.Count == 0)
                    throw new Exception("Nenhum certificado foi selecionado!");

                store.Close();

                X509Certificate2 certificado = selecionados[0];
                if (certificado == null)
                    return;

                // dtpCertValidade is disabled in the designer, so its date can only come from
                // code: this picker, the .pfx loader or the loaded company.
                dtpCertValidade.Value = certificado.NotAfter;
                txtCertificadoSerie.Text = certificado.SerialNumber;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the first configuration the service lists, or null when it lists none.
        /// </summary>
        public async Task<ConfiguracaoGeral> ObterConfiguracaoGeral()
        {
            return (await _configuracaoGeralServico.ObterTodos()).FirstOrDefault();
        }

        /// <summary>
        /// Copies stored values into the controls. Setting Checked raises the CheckedChanged
        /// handlers as it goes: the NF-e and CT-e panels appear, the PGDas prompt may open, the
        /// certificate radios reapply the enablement rules, and the manifest option can turn NF-e
        /// sync on.
        /// </summary>
        public void PreencherTela(Empresa empresa)
        {
            // With no stored config, the designer defaults remain in the connection fields:
            // localhost, 3050 and SYSDBA.
            if (ConfigFile.Config != null)
            {
                txtCaminhoContabilBd.Text = ConfigFile.Config.CaminhoContabilBd;
                txtServidor.Text = ConfigFile.Config.Servidor;
                txtPortaFirebird.Text = ConfigFile.Config.Porta;
                txtUsuarioFirebird.Text = ConfigFile.Config.Usuario;
                txtSenhaFirebird.Text = ConfigFile.Config.Senha;
            }

            if (empresa == null)
                return;

            txtCpfCnpj.Text = empresa.Documento.Numero;
            // Applies the CPF or CNPJ mask that fits the stored number. An invalid number clears
            // the field and shows an alert while the form is still loading.
            FormatarCampoDocumento(txtCpfCnpj.Text);
            txtNome.Text = empresa.Nome;
            cmbUf.SelectedItem = empresa.UF;
            txtCertificadoSerie.Text = empresa?.CertificadoDigital?.NumeroSerie;
            txtCertificadoCaminho.Text = empresa?.CertificadoDigital?.CaminhoArquivo;
            txtCertificadoSenha.Text = empresa?.CertificadoDigital?.Senha.Decriptografada;
            dtpCertValidade.Value = empresa.CertificadoDigital.DataValidade;
            ckbSincronizarNFeAutomaticamente.Checked = empresa.Configuracao.SincronizaNFeAutomaticamente;
            // This line runs after the NF-e sync box is set. Its handler can therefore override
            // that value. For example, if the stored values are sync false and manifest true, the
            // form shows both boxes checked, and saving writes sync true.
            ckbManifestarCienciaAutomaticamente.Checked = empresa.Configuracao.ManifestaCienciaAutomaticamente;
            ckbSincronizarCTeAutomaticamente.Checked = empresa.Configuracao.SincronizaCTeAutomaticamente;
            ckbNfeBaixarXmlComAutorizacaoAutXML.Checked = empresa.Configuracao.BaixarXmlComAutorizacaoAutXML;
            ckbNfeBaixarXmlComAutorizacaoAutTransp.Checked = empresa.Configuracao.BaixarXmlComAutorizacaoTransp;
            txtCaminhoNfeSaida.Text = empresa.Configuracao.CaminhoNfeSaida;
            txtCaminhoCteSaida.Text = empresa.Configuracao.CaminhoCteSaida;
            // Both radios are assigned. If TipoAmbiente is neither value, both end up unchecked,
            // and Incluir and Alterar then save Homologacao because rdbProducao is not checked.
            rdbProducao.Checked = empresa.Configuracao.TipoAmbiente == ETipoAmbiente.Producao;
            rdbHomologacao.Checked = empresa.Configuracao.TipoAmbiente == ETipoAmbiente.Homologacao;
            ckbNfe.Checked = empresa.Configuracao.SincronizaNfe;
            ckbCte.Checked = empresa.Configuracao.SincronizaCte;
            ckbPGDas.Checked = empresa.Configuracao.SincronizaPGDas;
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside
            // Minimum..Maximum. Minimum is the default 0, so a negative stored NSU would raise
            // that exception here.
            nudNsuNfe.Value = empresa.Configuracao.UltimoNsuNfe;
            nudNsuCte.Value = empresa.Configuracao.UltimoNsuCte;
            txtEmail.Text = empresa.Configuracao.EmailEnvioXmls;
            ckbIntegracaoContabil.Checked = empresa.IntegracaoContabil.IntegracaoContabilAtiva;
            pnlIntegracao.Visible = empresa.IntegracaoContabil.IntegracaoContabilAtiva;

            // ValidarBancoDadosContabil reads the checkbox set just above and probes the
            // connection. On failure it shows its messages, and the company list stays unbound.
            if (empresa.IntegracaoContabil.IntegracaoContabilAtiva && ValidarBancoDadosContabil())
            {
                PreencherEmpresasContabeis();
                // The selection is made by Id through ValueMember. If no loaded company has that
                // id, nothing is selected.
                cmbEmpresaContabil.SelectedValue = empresa.IntegracaoContabil.ContabilEmpresaId;
            }

            // Any certificate type other than A1 or A1Arquivo falls through to A3. Checking a
            // different radio unchecks the others, and their CheckedChanged handlers reapply
            // AplicarRegraParaTipoCertificado.
            if (empresa != null && empresa.CertificadoDigital.TipoCertificado == ETipoCertificado.A1)
                rdbA1.Checked = true;
            else if (empresa != null && empresa.CertificadoDigital.TipoCertificado == ETipoCertificado.A1Arquivo)
                rdbA1Arquivo.Checked = true;
            else
                rdbA3.Checked = true;

            if (empresa.CertificadoDigital.CertificadoEstaVencido)
                MessageBox.Show("Certificado Vencido!", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// The result depends only on which radio is checked at the time of the call. Both the
        /// unchecked and the newly checked radio call this method, so the second call decides the
        /// outcome. Only A1Arquivo enables the certificate path field and its browse button.
        /// </summary>
        public void AplicarRegraParaTipoCertificado()
        {
            if (rdbA1.Checked)
            {
                txtCertificadoCaminho.Enabled = false;
                btnCertificadoCaminho.Enabled = false;
                ckbSincronizarNFeAutomaticamente.Enabled = true;
                ckbManifestarCienciaAutomaticamente.Enabled = true;
                ckbSincronizarCTeAutomaticamente.Enabled = true;
                return;
            }

            if (rdbA1Arquivo.Checked)
            {
                txtCertificadoCaminho.Enabled = true;
                btnCertificadoCaminho.Enabled = true;
                ckbSincronizarNFeAutomaticamente.Enabled = true;
                ckbManifestarCienciaAutomaticamente.Enabled = true;
                ckbSincronizarCTeAutomaticamente.Enabled = true;
                return;
            }

            // This is the A3 case. All three automatic-sync options are unchecked and locked, so a
            // company saved with A3 always has them off.
            txtCertificadoCaminho.Enabled = false;
            btnCertificadoCaminho.Enabled = false;
            ckbSincronizarNFeAutomaticamente.Checked = false;
            ckbManifestarCienciaAutomaticamente.Checked = false;
            ckbSincronizarNFeAutomaticamente.Enabled = false;
            ckbManifestarCienciaAutomaticamente.Enabled = false;
            ckbSincronizarCTeAutomaticamente.Checked = false;
            ckbSincronizarCTeAutomaticamente.Enabled = false;
        }

        /// <summary>
        /// Builds a new company from the controls through the two factories and adds it through the
        /// service. Salvar does not wait for this async void method, so the form closes only from
        /// here, after the save has completed.
        /// </summary>
        public async void Incluir(ETipoCertificado tipoCertificado)
        {
            Empresa empresa = Empresa.Factory.Create(
                txtCpfCnpj.Text,
                txtNome.Text,
                cmbUf.Text,
                txtCertificadoSerie.Text,
                txtCertificadoCaminho.Text,
                txtCertificadoSenha.Text,
                tipoCertificado,
                dtpCertValidade.Value.Date,
                EmpresaConfiguracao.Factory.Create(
                    ckbSincronizarNFeAutomaticamente.Checked,
                    ckbManifestarCienciaAutomaticamente.Checked,
                    ckbNfeBaixarXmlComAutorizacaoAutXML.Checked,
                    rdbProducao.Checked ? ETipoAmbiente.Producao : ETipoAmbiente.Homologacao,
                    ckbSincronizarCTeAutomaticamente.Checked,
                    ckbNfe.Checked,
                    ckbCte.Checked,
                    ckbPGDas.Checked,
                    (long)nudNsuNfe.Value,
                    (long)nudNsuCte.Value,
                    txtEmail.Text,
                    ckbNfeBaixarXmlComAutorizacaoAutTransp.Checked,
                    txtCaminhoNfeSaida.Text,
                    txtCaminhoCteSaida.Text));

            // When integration is unchecked, the new company is not given any integration setting
            // here.
            if (ckbIntegracaoContabil.Checked)
            {
                if (cmbEmpresaContabil.SelectedItem == null)
                {
                    MessageBox.Show("Precisa selecionar um empresa para fazer a integração com a Escrita Fiscal", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                EmpresaContabil empresaContabil = (EmpresaContabil)cmbEmpresaContabil.SelectedItem;
                empresa.DefinirIntegracaoContabil(empresaContabil.Id, ckbIntegracaoContabil.Checked);
            }

            // The returned company reports validation failures through its Invalid flag and
            // Notifications. In that case the form stays open and the errors are listed.
            empresa = await _service.Adicionar(empresa);

            if (empresa.Invalid)
            {
                VisualizarMsnErros(empresa.Notifications);
            }
            else
            {
                // The connection settings shown on screen are persisted only after a valid save.
                ConfigFile.Salvar(new Config(txtServidor.Text, txtCaminhoContabilBd.Text, txtPortaFirebird.Text, txtUsuarioFirebird.Text, txtSenhaFirebird.Text));
                Close();
            }
        }

        public async void Alterar(ETipoCertificado tipoCertificado)
        {
            // The lookup uses the document number the form was opened with, so the record is still
            // found when the CPF/CNPJ field has been edited.
            Empresa empresa = await _service.ObterPorDocumento(_empresa.Documento.Numero);
            empresa.Alterar(txtCpfCnpj.Text, txtNome.Text, cmbUf.Text);
            empresa.AlterarCertificado(txtCertificadoSerie.Text, txtCertificadoCaminho.Text, txtCertificadoSenha.Text, tipoCertificado, dtpCertValidade.Value.Date);
            empresa.AlterarConfiguracao(
                ckbSincronizarNFeAutomaticamente.Checked,
                ckbManifestarCienciaAutomaticamente.Checked,
                ckbNfeBaixarXmlComAutorizacaoAutXML.Checked,
                rdbProducao.Checked ? ETipoAmbiente.Producao : ETipoAmbiente.Homologacao,
                ckbSincronizarCTeAutomaticamente.Checked,
                ckbNfe.Checked,
                ckbCte.Checked,
                ckbPGDas.Checked,
                (long)nudNsuNfe.Value,
                (long)nudNsuCte.Value,
                txtEmail.Text,
                ckbNfeBaixarXmlComAutorizacaoAutTransp.Checked,
                txtCaminhoNfeSaida.Text,
                txtCaminhoCteSaida.Text);

            if (ckbIntegracaoContabil.Checked)
            {
                if (cmbEmpresaContabil.SelectedItem == null)
                {
                    MessageBox.Show("Precisa selecionar um empresa para fazer a integração com a Escrita Fiscal", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                EmpresaContabil empresaContabil = (EmpresaContabil)cmbEmpresaContabil.SelectedItem;
                empresa.DefinirIntegracaoContabil(empresaContabil.Id, ckbIntegracaoContabil.Checked);
            }
            else
            {
                // Unchecking integration stores company id 0 with the flag off. This differs from
                // Incluir, which sets nothing when the box is unchecked.
                empresa.DefinirIntegracaoContabil(0, ckbIntegracaoContabil.Checked);
            }

            try
            {
                // Validity is read from the same instance after the call, so the outcome of the
                // service's update is expected in this object's notifications.
                await _service.Alterar(empresa);

                if (empresa.Invalid)
                {
                    VisualizarMsnErros(empresa.Notifications);
                    return;
                }

                ConfigFile.Salvar(new Config(txtServidor.Text, txtCaminhoContabilBd.Text, txtPortaFirebird.Text, txtUsuarioFirebird.Text, txtSenhaFirebird.Text));
                Close();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true without probing when integration is unchecked. On failure it shows a fixed
        /// message and then probes a second time with messages on, so the user also sees the actual
        /// exception text. A failure therefore makes two connection attempts and shows two dialogs.
        /// </summary>
        public bool ValidarBancoDadosContabil()
        {
            if (ckbIntegracaoContabil.Checked && !TestarSeConexaoComBDFirebirdFiscalEstaOk(false))
            {
                MessageBox.Show("Caminho do Contabil.fdb inválido, arquivo não encontrado, erro na conexão com banco de dados Fiscal", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                TestarSeConexaoComBDFirebirdFiscalEstaOk(true);
                return false;
            }

            return true;
        }

        public void VisualizarMsnErros(IEnumerable<Notification> notifications)
        {
            // ShowDialog is modal, so the caller resumes only after the viewer is closed.
            FrmVisualizadorNotificacoesErros frm = new FrmVisualizadorNotificacoesErros(notifications);
            frm.ShowDialog();
        }

        public void Salvar()
        {
            // Saving is blocked while integration is checked and the fiscal database cannot be
            // reached.
            if (!ValidarBancoDadosContabil())
                return;

            ETipoCertificado tipoCertificado;
            if (rdbA1.Checked)
                tipoCertificado = ETipoCertificado.A1;
            else if (rdbA1Arquivo.Checked)
                tipoCertificado = ETipoCertificado.A1Arquivo;
            else
                tipoCertificado = ETipoCertificado.A3;

            if (_empresa == null)
            {
                Incluir(tipoCertificado);
                return;
            }

            Alterar(tipoCertificado);
        }

        private void VisualizarEsconderSenha()
        {
            // PasswordChar '\0' means the text is visible. The button therefore toggles between
            // masked '*' and plain text, and the vision_on icon is shown while the field is
            // masked.
            if (txtCertificadoSenha.PasswordChar == '\0')
            {
                btnCertificadoSenha.Image = Resources.vision_on;
                txtCertificadoSenha.PasswordChar = '*';
                return;
            }

            btnCertificadoSenha.Image = Resources.vision_off;
            txtCertificadoSenha.PasswordChar = '\0';
        }

        public void LocalizarBancoDados()
        {
            // The dialog has no filter, so any file can be chosen. Cancelling leaves the path
            // unchanged.
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
                txtCaminhoContabilBd.Text = dialog.FileName;
        }

        /// <summary>
        /// Documento decides whether the number is a CPF or a CNPJ. The mask sizes match the digit
        /// counts: 3+3+3+2 = 11 for a CPF and 2+3+3+4+2 = 14 for a CNPJ. Because the designer sets
        /// TextMaskFormat to ExcludePromptAndLiterals, Text returns the bare digits that Incluir
        /// and Alterar pass on.
        /// </summary>
        public void FormatarCampoDocumento(string documentoStr)
        {
            Documento documento = new Documento(documentoStr);

            if (documento.Invalid)
            {
                // Shows the first validation message, then removes both the text and the mask so
                // that the user can type any document again.
                MensagemTelaWindowsForms.Alerta(documento.Notifications.FirstOrDefault().Message);
                txtCpfCnpj.Text = "";
                txtCpfCnpj.Mask = "";
                return;
            }

            if (documento.TipoPessoa == ETipoPessoa.Fisica)
            {
                txtCpfCnpj.Mask = "000,000,000-00";
                txtCpfCnpj.Text = documento.Numero;
                return;
            }

            txtCpfCnpj.Mask = "00,000,000/0000-00";
            // Mono's MaskedTextBox empties its text when the mask is set, so the number is put back.
            txtCpfCnpj.Text = documento.Numero;
        }

        /// <summary>
        /// The typed settings are saved to ConfigFile before the query, and the earlier values are
        /// written back in finally. The probe therefore runs with the on-screen values without
        /// keeping them. They are only kept by a successful save in Incluir or Alterar.
        /// </summary>
        public bool TestarSeConexaoComBDFirebirdFiscalEstaOk(bool visualizarMensagem)
        {
            bool conectado = false;
            // Snapshot of the stored connection settings (the defaults when none loaded), written
            // back in the finally block whether or not the probe succeeds.
            var config = ConfigFile.Config ?? new Config();
            string servidor = config.Servidor;
            string caminhoContabilBd = config.CaminhoContabilBd;
            string porta = config.Porta;
            string usuario = config.Usuario;
            string senha = config.Senha;

            try
            {
                ConfigFile.Salvar(new Config(txtServidor.Text, txtCaminhoContabilBd.Text, txtPortaFirebird.Text, txtUsuarioFirebird.Text, txtSenhaFirebird.Text));
                // Success means only that the query returned without throwing; the list it returns
                // is discarded.
                _empresaContabilRepository.ObterTodos(txtCaminhoContabilBd.Text);
                conectado = true;

                if (visualizarMensagem)
                    MensagemTelaWindowsForms.Informacao("Conectado com sucesso!");
            }
            catch (Exception ex)
            {
                conectado = false;

                if (visualizarMensagem)
                    MensagemTelaWindowsForms.Alerta("Falha na conexão\n\n" + ex.Message);
            }
            finally
            {
                ConfigFile.Salvar(new Config(servidor, caminhoContabilBd, porta, usuario, senha));
            }

            return conectado;
        }

        /// <summary>
        /// Finds a company in the fiscal database from the text typed in the combo and selects it.
        /// For example, "123" has length 3 and parses to 123, so it is matched on Codigo.
        /// "12345678000190" has length 14, so it is matched on the document number even though it
        /// also parses as a number.
        /// </summary>
        public void LocalizarEmpresa()
        {
            long localiza;
            EmpresaContabil empresaContabil = null;
            // The full list is queried again on each search, independently of the list already
            // bound to the combo.
            IEnumerable<EmpresaContabil> empresas = _empresaContabilRepository.ObterTodos(txtCaminhoContabilBd.Text);

            if (empresas == null || empresas.Count() == 0)
                return;

            // If parsing fails, localiza stays 0, and the search falls through to the document
            // match.
            long.TryParse(cmbEmpresaContabil.Text, out localiza);

            if (cmbEmpresaContabil.Text.Length != 14 && localiza > 0L)
            {
                empresaContabil = empresas.FirstOrDefault(x => x.Codigo == localiza);
            }
            else
            {
                string numero = new Documento(cmbEmpresaContabil.Text).Numero;
                empresaContabil = empresas.FirstOrDefault(x => x.Documento != null && x.Documento.Numero == numero);
            }

            if (empresaContabil == null)
                return;

            // The selection is made by Id through ValueMember, so the company must also be in the
            // bound list.
            cmbEmpresaContabil.SelectedValue = empresaContabil.Id;
        }

        /// <summary>
        /// Shrinks the combo from 574 to 476 pixels wide, so that from x=110 it ends at 586. This
        /// clears room for the load button at 592. The search icon is hidden meanwhile.
        /// </summary>
        private void CampoEmpresaReduzir()
        {
            cmbEmpresaContabil.Size = new System.Drawing.Size(476, 28);
            btnCarregarEmpresas.Visible = true;
            btnPesquisaEmpresaContabil.Visible = false;
        }

        /// <summary>
        /// Restores the wide combo, which ends at 684. The search icon at 690 then replaces the
        /// load button.
        /// </summary>
        private void CampoEmpresaAlongar()
        {
            cmbEmpresaContabil.Size = new System.Drawing.Size(574, 28);
            btnCarregarEmpresas.Visible = false;
            btnPesquisaEmpresaContabil.Visible = true;
        }

        private void BtnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void BtnSalvar_Click(object sender, EventArgs e)
        {
            Salvar();
        }

        private void BtnCertificadoSenha_Click(object sender, EventArgs e)
        {
            VisualizarEsconderSenha();
        }

        private void BtnCertificadoSerie_Click(object sender, EventArgs e)
        {
            SelecionarCertificadoDigital();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form sees Enter before the focused control
        /// does. Enter moves focus forward through tab stops and Shift+Enter moves it back,
        /// wrapping at either end.
        /// </summary>
        private void FrmEmpresaCadastro_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SelectNextControl(ActiveControl, !e.Shift, true, true, true);
        }

        private void PbxAutXml_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("Através deste recurso, utilizando a tag [AutXML - Pessoas autorizadas a acessar o XML da NFe] e os campos [CNPJ] e [CPF], o emissor do documento fiscal pode discriminar quem pode ter acesso ao arquivo XML.");
        }

        private void PbxManifestoAutomat_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("Assim que o sistema localizar um novo Dfe(Nfe), ele manifesta ciência e baixa o XML automáticamente.");
        }

        private void PbxVerificarNovasNfeAutomat_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("O sistema fica configurado para fazer a verificação de novos Dfe(NFe) automáticamente a cada 70 min");
        }

        /// <summary>
        /// The designer starts both panels hidden. Setting Checked in PreencherTela also fires this
        /// and reveals them.
        /// </summary>
        private void CkbNfe_CheckedChanged(object sender, EventArgs e)
        {
            pnlNfe.Visible = ckbNfe.Checked;
        }

        private void CkbCte_CheckedChanged(object sender, EventArgs e)
        {
            pnlCte.Visible = ckbCte.Checked;
        }

        private void RdbA1_CheckedChanged(object sender, EventArgs e)
        {
            AplicarRegraParaTipoCertificado();
        }

        private void RdbA3_CheckedChanged(object sender, EventArgs e)
        {
            AplicarRegraParaTipoCertificado();
        }

        private void CkbManifestarCienciaAutomaticamente_CheckedChanged(object sender, EventArgs e)
        {
            // Manifesting requires NF-e sync, so checking this box forces sync on. Unchecking sync
            // later does not uncheck the manifest option.
            if (ckbManifestarCienciaAutomaticamente.Checked && !ckbSincronizarNFeAutomaticamente.Checked)
                ckbSincronizarNFeAutomaticamente.Checked = true;
        }

        private void BtnLocalizarContabilBd_Click(object sender, EventArgs e)
        {
            // The probe and the reload also run when the dialog is cancelled, in which case they
            // use the existing path.
            LocalizarBancoDados();
            if (ValidarBancoDadosContabil())
                PreencherEmpresasContabeis();
        }

        private void CkbIntegracaoContabil_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void BtnCarregarEmpresas_Click(object sender, EventArgs e)
        {
            // This path does not call ValidarBancoDadosContabil first, so a bad path or connection
            // surfaces as an exception from the repository.
            PreencherEmpresasContabeis();
            CampoEmpresaAlongar();
        }

        private void TxtCpfCnpj_Leave(object sender, EventArgs e)
        {
            // Leaving the field revalidates the number and reapplies the matching mask.
            FormatarCampoDocumento(txtCpfCnpj.Text);
        }

        private void InfoEmailAutomatico_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Marcando essa opção o sistema enviara automáticamente todo dia 1 dos próximos meses, todos arquivos xmls coletados.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void InfoEmails_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Neste campo, você pode informar todos os e-mails separados por ponto e virgula [;] que deseja enviar os xmls capturados desta empresa, mensalmente.", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void BtnTestarConexao_Click(object sender, EventArgs e)
        {
            TestarSeConexaoComBDFirebirdFiscalEstaOk(true);
        }

        private void BtnCertificadoCaminho_Click(object sender, EventArgs e)
        {
            // Loading a .pfx file needs the password, so the file can only be picked with A1
            // Arquivo checked and a password entered.
            if (!rdbA1Arquivo.Checked || string.IsNullOrEmpty(txtCertificadoSenha.Text))
            {
                MensagemTelaWindowsForms.Alerta("Para selecionar o arquivo do certificado, antes é necessário marcar a opção A1 Arquivo e também a senha.");
                return;
            }

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Certificado digital(*.pfx)|*.pfx";
            dialog.FileName = txtCertificadoCaminho.Text;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Multiselect is off by default, so FileNames[0] is the single chosen file.
                txtCertificadoCaminho.Text = dialog.FileNames[0];
                X509Certificate certificado = new X509Certificate(txtCertificadoCaminho.Text, txtCertificadoSenha.Text);
                if (certificado == null)
                    return;

                // GetExpirationDateString returns a date formatted for the current culture, and
                // DateTime.Parse reads it back using the same culture.
                dtpCertValidade.Value = DateTime.Parse(certificado.GetExpirationDateString());
                txtCertificadoSerie.Text = certificado.GetSerialNumberString();
            }
        }

        private void RdbA1Arquivo_CheckedChanged(object sender, EventArgs e)
        {
            AplicarRegraParaTipoCertificado();
        }

        private void PbxTransp_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("Através deste recurso, utilizando a tag <transporta> os xmls de terceiros que tiver essa tag preenchida com seu CNPJ ou CPF, o sistema irá baixar o XML");
        }

        private void BtnFirebirdAvancado_Click(object sender, EventArgs e)
        {
            // Shows or hides the server, port, user and password fields that the probe and the
            // saves read.
            pnlFirebirdAvancado.Visible = !pnlFirebirdAvancado.Visible;
        }

        private void BtnPesquisaEmpresaContabil_Click(object sender, EventArgs e)
        {
            LocalizarEmpresa();
        }

        /// <summary>
        /// Click, unlike CheckedChanged, does not fire when code sets Checked. This is why
        /// PreencherTela sets pnlIntegracao.Visible itself.
        /// </summary>
        private void CkbIntegracaoContabil_Click(object sender, EventArgs e)
        {
            // Hiding the panel leaves the combo's selection in place, but Incluir and Alterar read
            // only the checkbox. Each time the box is checked, the narrow layout returns with the
            // load button, so the user reloads the list explicitly.
            pnlIntegracao.Visible = ckbIntegracaoContabil.Checked;
            if (!ckbIntegracaoContabil.Checked)
                return;

            CampoEmpresaReduzir();
        }

        private void BtnNfeSaida_Click(object sender, EventArgs e)
        {
            // Cancelling keeps the previous folder; the chosen folder path is stored as typed
            // text.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
                txtCaminhoNfeSaida.Text = dialog.SelectedPath;
        }

        private void BtnCteSaida_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
                txtCaminhoCteSaida.Text = dialog.SelectedPath;
        }

        private void PtbEmailDas_Click(object sender, EventArgs e)
        {
            MensagemTelaWindowsForms.Informacao("O sistema irá enviar com anexo o PDF PGDas para o e-mail informado neste campo, obs, para mais de um e-mail separar por ponto e virgula [;]");
        }

        /// <summary>
        /// CheckedChanged also fires when PreencherTela sets ckbPGDas.Checked, so this prompt can
        /// appear while an existing company is loading.
        /// </summary>
        private async void CkbPGDas_CheckedChanged(object sender, EventArgs e)
        {
            if (!ckbPGDas.Checked)
                return;

            // Reads the general configuration stored under id 1. The prompt appears only when its
            // download path is empty and the user confirms, and the configuration form then opens
            // modally.
            ConfiguracaoGeral configuracao = await _configuracaoGeralServico.ObterPorId(1);
            if (string.IsNullOrEmpty(configuracao.CaminhoDownloadDAS) && MensagemTelaWindowsForms.Confirmacao("O caminho downloads arquivos PGDAS, não foi configurado, deseja, fazer isso agora !"))
            {
                using (FrmConfiguracaoGeralCadastro frm = new FrmConfiguracaoGeralCadastro())
                    frm.ShowDialog();
            }
        }
    }
}
