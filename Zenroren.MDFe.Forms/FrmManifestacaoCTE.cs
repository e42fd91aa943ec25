/*
 * Lists the CT-e documents a selected company receives as addressee, fetches new ones from the
 * distribution web service, and lets the user label, view, print and export them. The constructor
 * resolves the services from the Unity container and fills the company combo, which in turn loads
 * the grid. Sincronizar pulls batches by NSU into the database, saves each XML to disk and shows
 * the new rows. Every grid row keeps its CteResumido object in the hidden col_objeto cell, and the
 * selection, print, export and label handlers read it back from there. CarregarConfiguracao writes
 * the process-wide ConfiguracaoServico.Instancia, so it must run for a company right before each
 * web service request.
 */
using CTe.Classes;
using CTe.Dacte.Base;
using CTe.Dacte.Fast;
using CTe.Servicos.DistribuicaoDFe;
using CTe.Utils.CTe;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Unity;

namespace Zenroren.MDFe.Forms
{
    public partial class FrmManifestacaoCte : Form
    {
        /// <summary>
        /// Holds the first stored general configuration. It stays null until
        /// PreencherConfiguracaoGeral's query finishes, and CarregarConfiguracao, Sincronizar and
        /// the XML path building read it.
        /// </summary>
        private ConfiguracaoGeral _configuracaoGeral = null;
        private readonly IEmpresaService _empresaService;
        private readonly ICteResumidoService _cteResumidoService;
        private readonly IVerificacaoWebServiceService _verificacaoWebServiceService;
        private readonly IConfiguracaoGeralServico _configuracaoGeralServico;
        /// <summary>
        /// Tracks the last state MarcarDesmarcarTodos applied to the rows. It flips on every
        /// ckbTodos change instead of reading the checkbox, so the two stay in step only while each
        /// change is handled exactly once.
        /// </summary>
        public bool todosMarcados;
        private FrmMain _formMain;
        /// <summary>
        /// True while the extra search row (the key box) is shown. BtnFilter_Click toggles it and
        /// ConfigurarMenuPesquisa lays the panel out from it.
        /// </summary>
        private bool _maisFiltros = false;

        public FrmManifestacaoCte(FrmMain formMain)
        {
            _formMain = formMain;
            _empresaService = StartUnity.container.Resolve<IEmpresaService>();
            _cteResumidoService = StartUnity.container.Resolve<ICteResumidoService>();
            _verificacaoWebServiceService = StartUnity.container.Resolve<IVerificacaoWebServiceService>();
            _configuracaoGeralServico = StartUnity.container.Resolve<IConfiguracaoGeralServico>();

            // The controls must exist before the layout, company and grid steps below touch them.
            InitializeComponent();

            ConfigurarMenuPesquisa();
            PreencherEmpresas();
            PreencherGridPadrao();

            // The period filter starts on the first day of the current month. The end picker keeps
            // its default value.
            dtEmissaoInicial.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

            // This is async void, so the constructor returns before the configuration is loaded.
            PreencherConfiguracaoGeral();
        }

        public void ConfigurarMenuPesquisa()
        {
            // The header checkbox is placed by hand over the grid's selection column, so it must
            // move whenever the panel height changes. Heights above it are 50 (title) + panel
            // height + 42 (button bar). Expanded: 50+136+42 = 228, so y=236 sits 8 px inside the
            // grid. Collapsed: 50+69+42 = 161, so y=168 sits 7 px inside.
            if (_maisFiltros)
            {
                ckbTodos.Location = new System.Drawing.Point(10, 236);
                pnlSubTopo.Size = new System.Drawing.Size(901, 136);
                btnFilter.Image = Properties.Resources.filter_fechar;
            }
            else
            {
                btnFilter.Image = Properties.Resources.filter_abrir;
                ckbTodos.Location = new System.Drawing.Point(10, 168);
                pnlSubTopo.Size = new System.Drawing.Size(901, 69);
                // Collapsing also clears the key box, so a key typed earlier does not stay hidden
                // in a field that Pesquisar still reads.
                LimparPesquisasAbertas();
            }
        }

        public void LimparPesquisasAbertas()
        {
            txtPorChave.Text = string.Empty;
        }

        public async void PreencherConfiguracaoGeral()
        {
            var lstConfigGeral = await _configuracaoGeralServico.ObterTodos();
            // With no configuration rows, _configuracaoGeral stays null.
            if (lstConfigGeral.Count() == 0)
                return;
            _configuracaoGeral = lstConfigGeral.FirstOrDefault();
        }

        public void ConfigurarComboboxEmpresas()
        {
            // ValueMember "Id" makes SelectedValue the company Id, which PreencherEmpresas relies
            // on when it preselects the first company.
            this.cmbEmpresa.ValueMember = "Id";
            this.cmbEmpresa.DisplayMember = "ToString";
        }

        public void PreencherEmpresas()
        {
            IEnumerable<Empresa> lstEmpresas = null;
            if (rdbEmpFiltroA1.Checked)
                lstEmpresas = _empresaService.ObterPorCertificadoA1Cte().Result;
            else if (rdbEmpFiltroA3.Checked)
                lstEmpresas = _empresaService.ObterPorCertificadoA3Cte().Result;
            else
                lstEmpresas = _empresaService.ObterPorTipoCte().Result;


            // An empty list leaves the combo untouched. For example, picking A3 when no company
            // has an A3 certificate keeps the previous companies listed.
            if (lstEmpresas.Count() == 0)
                return;

            // The data source is cleared first so the member names are set before the new list is
            // bound.
            this.cmbEmpresa.DataSource = null;
            ConfigurarComboboxEmpresas();
            this.cmbEmpresa.DataSource = lstEmpresas.ToList();

            var primeiraEmpresa = lstEmpresas.FirstOrDefault();
            // Setting SelectedValue can raise SelectedValueChanged, whose handler reloads the grid
            // for this company.
            this.cmbEmpresa.SelectedValue = primeiraEmpresa?.Id;
        }

        public async void PreencherGridPadrao()
        {
            dgv.Rows.Clear();

            // Before any company list is bound, there is nothing to load.
            if (cmbEmpresa.DataSource == null)
                return;

            var empresa = ObterEmpresaSelecionada();

            var count = await _cteResumidoService.QtdeCtePorEmpresa(empresa.Id);
            // Integer division by the page size of 50. For example, a count of 120 gives page 2
            // and a count of 49 gives page 0; this index is passed to ObterPorPaginacao with the
            // same size 50.
            var page = (int)(count / 50);
            var grids = await _cteResumidoService.ObterPorPaginacao(empresa.Id, page, 50);

            // IniciaConfigGrid must run before PreencherGrid, because PreencherGrid relies on the
            // new-row placeholder it enables.
            IniciaConfigGrid();
            PreencherGrid(grids.ToList());

        }

        public void CarregarConfiguracao(Empresa empresa)
        {
            var configuracao = new DFe.Utils.ConfiguracaoCertificado();
            // Only the certificate-file case keeps its data in cache. The repository cases look
            // the certificate up by serial number each time.
            configuracao.ManterDadosEmCache = false;

            // A1ByteArray and A3 are both read from the certificate store by serial number. Any
            // other type leaves the configuration's default certificate type.
            if (empresa.CertificadoDigital.TipoCertificado == ETipoCertificado.A1ByteArray || empresa.CertificadoDigital.TipoCertificado == ETipoCertificado.A3)
            {
                configuracao.TipoCertificado = DFe.Utils.TipoCertificado.A1Repositorio;
                configuracao.Serial = empresa.CertificadoDigital.NumeroSerie;
            }
            else if (empresa.CertificadoDigital.TipoCertificado == ETipoCertificado.A1Arquivo)
            {
                configuracao.TipoCertificado = DFe.Utils.TipoCertificado.A1Arquivo;
                configuracao.Arquivo = empresa.CertificadoDigital.CaminhoArquivo;
                configuracao.Senha = empresa.CertificadoDigital.Senha.Decriptografada;
                configuracao.ManterDadosEmCache = true;
            }

            // Matches the company UF to the state enum by name, ignoring case. If the name does
            // not match, estado keeps the enum's default value.
            Enum.TryParse<DFe.Classes.Entidades.Estado>(empresa.UF.ToString(), true, out var estado);

            // These assignments overwrite the shared service configuration for every later CT-e
            // call. A previous company's settings stay in place until this runs again.
            ConfiguracaoServico.Instancia.TipoEmissao = CTe.Classes.Informacoes.Tipos.tpEmis.teNormal;
            ConfiguracaoServico.Instancia.VersaoLayout = CTe.Classes.Servicos.Tipos.versao.ve400;
            ConfiguracaoServico.Instancia.ConfiguracaoCertificado = configuracao;
            // _configuracaoGeral must already be loaded; these lines read its timeout, schema
            // folder, save flag and XML root.
            ConfiguracaoServico.Instancia.TimeOut = _configuracaoGeral.TimeOut;
            ConfiguracaoServico.Instancia.cUF = estado;
            ConfiguracaoServico.Instancia.tpAmb = empresa.Configuracao.TipoAmbiente == ETipoAmbiente.Producao ? DFe.Classes.Flags.TipoAmbiente.Producao : DFe.Classes.Flags.TipoAmbiente.Homologacao;
            ConfiguracaoServico.Instancia.DiretorioSchemas = this._configuracaoGeral.CaminhoSchemas;
            ConfiguracaoServico.Instancia.IsSalvarXml = this._configuracaoGeral.SalvarTodosDfesBaixados;
            var dataAtual = DateTime.Now;
            // The service's own save folder is XML root / "Destinatario " + company document /
            // year / month / day of now. The files Sincronizar writes itself use a different,
            // emission-date-based path.
            ConfiguracaoServico.Instancia.DiretorioSalvarXml = System.IO.Path.Combine(this._configuracaoGeral.CaminhoSalvarXml, "Destinatario " + empresa.Documento.Numero, dataAtual.ToString("yyyy"), dataAtual.ToString("MM"), dataAtual.ToString("dd"));

            if (!System.IO.Directory.Exists(ConfiguracaoServico.Instancia.DiretorioSalvarXml))
                System.IO.Directory.CreateDirectory(ConfiguracaoServico.Instancia.DiretorioSalvarXml);

        }

        public async Task<bool> ValidarAntesDeSincronizar(Empresa empresa, ETipoVerificacao tipoVerificacao)
        {
            var dataAtual = DateTime.Now;

            // Syncing is refused on Sundays and outside 07:00–19:59. Hour 19 still passes, so
            // 19:45 is allowed and 20:00 is not.
            if (dataAtual.DayOfWeek == DayOfWeek.Sunday)
                return false;

            if (dataAtual.Hour < 7 || dataAtual.Hour > 19)
                return false;

            // The CT-e model selects the CT-e record of the last web service check for this company and
            // environment.
            var ultimaVerificacao = await _verificacaoWebServiceService.ObterPorEmpresaETipoAmbienteEModelo(empresa.Id, empresa.Configuracao.TipoAmbiente, (int)EModeloDocumento.CTe);

            // With no earlier check record, the sync may go ahead. If the stored record says the
            // interval has not passed, a manual run warns with the remaining minutes, while an
            // automatic run gives up silently.
            if (ultimaVerificacao != null && !ultimaVerificacao.PodeFazerNovaVerificacaoWebService())
            {
                if (tipoVerificacao == ETipoVerificacao.Manual)
                    MessageBox.Show("Segundo Nota Técnica 2014/002, é necessário um intervalo de 1 hora entre as consultas, fixamos em 1:10, faltam " + ultimaVerificacao.TempoRestanteEmMinutosParaProximaVerificacao() + " min para próxima consulta.", "ATENÇÃO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        public async void Iniciar(ETipoVerificacao tipoVerificacao = ETipoVerificacao.Automatico)
        {
            // The expired flag is a static on the main form and blocks both manual and automatic
            // runs.
            if (FrmMain.SISTEMA_EXPIRADO)
            {
                MensagemTelaWindowsForms.Alerta("Sistema Expirado, não é possível sincronizar");
                return;
            }

            // Automatic mode walks every company with an A1 CT-e certificate and checks the
            // internet silently. Manual mode syncs only the company selected in the combo and
            // warns when offline.
            if (tipoVerificacao == ETipoVerificacao.Automatico)
            {
                if (!VerificarSeTemInternet(false))
                    return;

                // While the loop runs, the main form's title gets a suffix. It is restored to the
                // saved text once every company has been handled.
                var tituloOriginal = _formMain.lblTituloForm.Text;
                _formMain.lblTituloForm.Text += " (SINCRONIZANDO CT-e ...)";

                var emps = await _empresaService.ObterPorCertificadoA1Cte();

                foreach (var empresa in emps)
                {
                    // The day, hour and interval checks run before the per-company auto-sync flag
                    // is looked at. Companies that fail them are skipped without a message.
                    if (!await ValidarAntesDeSincronizar(empresa, tipoVerificacao))
                        continue;

                    if (empresa.Configuracao.SincronizaCTeAutomaticamente)
                    {
                        FrmMain.ArquivoLog("CT-e", "INICIO " + empresa.Nome + " - " + empresa.Documento.NumeroFormatado, false);
                        await Sincronizar(empresa, tipoVerificacao);
                        FrmMain.ArquivoLog("CT-e", "FIM " + empresa.Nome + " - " + empresa.Documento.NumeroFormatado, false);
                    }
                }

                _formMain.lblTituloForm.Text = tituloOriginal;
            }
            else
            {
                if (!VerificarSeTemInternet())
                    return;

                var empresaSelecionada = ObterEmpresaSelecionada();

                // ObterEmpresaSelecionada returns null, after its warning, when no company is
                // selected.
                if (empresaSelecionada == null)
                    return;

                if (!await ValidarAntesDeSincronizar(empresaSelecionada, tipoVerificacao))
                    return;

                await Sincronizar(empresaSelecionada, tipoVerificacao);
            }
        }

        public async Task Sincronizar(Zenroren.MDFe.Domain.Models.Empresa empresa, ETipoVerificacao tipoVerificacao)
        {
            // The button is disabled and relabelled while the loop runs; the finally block
            // restores it.
            BtnSincronizar.Enabled = false;
            var descricaoBotaoInicial = BtnSincronizar.Text;
            ptbSinc.Visible = true;
            BtnSincronizar.Text = "Sincronizando ...";

            bool sincronizando = false;

            int contador = 0;
            // This caps the number of web service rounds: 1000 by default, or 6 once a response
            // reports ultNSU above maxNSU.
            int comparacaoContador = 1000;
            IniciaConfigGrid();
            // Collects every CT-e stored during this run. The finally block shows them in the grid
            // even if a later round fails.
            ICollection<CteResumido> ctes = new Collection<CteResumido>();
            var sincronizouComSucesso = false;
            try
            {
                // The stored record, not the page's copy: that may hold the other document type's
                // NSU from before its last sync, and Alterar saves both.
                empresa = await _empresaService.ObterPorId(empresa.Id);
                // sincronizando actually means "finished". It is set after each round from the NSU
                // comparison or the round cap.
                while (!sincronizando)
                {
                    var nsuAtual = empresa.Configuracao.UltimoNsuCte;
                    contador += 1;

                    // The shared service configuration is rebuilt on each round from the freshly
                    // loaded company record.
                    CarregarConfiguracao(empresa);

                    // Asks for documents after the last saved CT-e NSU. It sends "0" when none has
                    // been saved yet; otherwise the NSU is padded to 15 digits, so 123 becomes
                    // "000000000000123".
                    var result = await new ServicoCTeDistribuicaoDFe().CTeDistDFeInteresseAsync(empresa.UF.ToString(), empresa.Documento.Numero, nsuAtual == 0 ? "0" : nsuAtual.ToString().PadLeft(15, '0'), "0", ConfiguracaoServico.Instancia);

                    if (result.Retorno.ultNSU > result.Retorno.maxNSU)
                        comparacaoContador = 6;

                    // Stops before touching the grid or the saved NSU when no batch came back.
                    if (result.Retorno.loteDistDFeInt == null)
                        break;

                    // The progress bar is sized once, from the first response's maxNSU.
                    if (contador == 1)
                        IniciarProgressProcesso((int)result.Retorno.maxNSU);

                    for (var i = 0; i < result.Retorno.loteDistDFeInt.Length; i++)
                    {
                        // DoEvents keeps the form painting and responsive while a batch is
                        // processed on the UI thread.
                        System.Windows.Forms.Application.DoEvents();
                        var xml = DFe.Utils.Compressao.Unzip(result.Retorno.loteDistDFeInt[i].XmlNfe);
                        // Only full cteProc documents are stored and listed. Other entries in the
                        // batch are skipped, but the NSU below still moves past them.
                        if (xml.StartsWith("<cteProc"))
                        {
                            var ctePro = DFe.Utils.FuncoesXml.XmlStringParaClasse<cteProc>(xml);
                            var nomeArquivo = ctePro.protCTe.infProt.chCTe + "-procCTe.xml";

                            var ano = ctePro.CTe.infCte.ide.dhEmi.ToString("yyyy");
                            var mes = ctePro.CTe.infCte.ide.dhEmi.ToString("MM");
                            // The file goes under XML root / "Destinatario " + company document /
                            // emission year / emission month / model / key + "-procCTe.xml". Its
                            // folder is created if missing.
                            var caminhoXml = System.IO.Path.Combine(this._configuracaoGeral.CaminhoSalvarXml, "Destinatario " + empresa.Documento.Numero, ano, mes, ctePro.CTe.infCte.ide.mod.ToString(), System.IO.Path.GetFileName(nomeArquivo));
                            // ConverterParaCteResumido uses long.Parse on the protocol number. A
                            // non-numeric value throws there, which lands in the catch below and
                            // ends the run.
                            var cte = ConverterParaCteResumido(ctePro, result.Retorno.loteDistDFeInt[i].NSU, caminhoXml, empresa.Id);

                            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(caminhoXml)))
                                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(caminhoXml));

                            ctePro.SalvarArquivoXml(caminhoXml);

                            await _cteResumidoService.Adicionar(cte);
                            ctes.Add(cte);
                        }
                    }

                    // Saving the NSU after every batch lets a failed or capped run continue later
                    // from this point. Alterar saves the record loaded at the top of the loop.
                    empresa.Configuracao.AtualizarUltimoNsuCte(result.Retorno.ultNSU);
                    await _empresaService.Alterar(empresa);
                    // The run ends when ultNSU reaches maxNSU or the round cap is hit. For
                    // example, ultNSU 40 with maxNSU 100 continues, and ultNSU 100 stops.
                    sincronizando = result.Retorno.ultNSU >= result.Retorno.maxNSU || contador == comparacaoContador;
                    _formMain.VisualizarInfo();
                }

                // This also runs after the empty-batch break above, so that case still records a
                // check and counts as a successful sync.
                _verificacaoWebServiceService.Adicionar(VerificacaoWebService.Factory.Create(empresa.Id, empresa.Configuracao.TipoAmbiente, tipoVerificacao, (int)EModeloDocumento.CTe));
                sincronizouComSucesso = true;
            }
            catch (Exception ex)
            {
                // Any failure shows its message. The NSU saved in earlier rounds is kept.
                MessageBox.Show(ex.Message, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs whether or not the sync failed, so the UI is always restored and the rows
                // stored so far are shown.
                PreencherGrid(ctes);
                BtnSincronizar.Text = descricaoBotaoInicial;
                BtnSincronizar.Enabled = true;
                ptbSinc.Visible = false;
                FinalizarProgressProcesso();

                // The success message appears only for a manual run that reached the end of the
                // try block.
                if ((tipoVerificacao == ETipoVerificacao.Manual) & sincronizouComSucesso)
                    MessageBox.Show("Sincronizado com sucesso!", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public bool VerificarSeTemInternet(bool mostrarMensagem = true)
        {
            // Only prompts the user when asked to; automatic runs pass false and just stop.
            if (!DataObjects.Internet.EstaConectadoWeb())
            {
                if (mostrarMensagem)
                    MessageBox.Show("Ops! Parece que está sem internet", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            return true;
        }

        public void IniciaConfigGrid()
        {
            dgv.Rows.Clear();
            // The new-row placeholder is switched on so that PreencherGrid can address the last
            // added row as RowCount - 2; PreencherGrid switches it off again. Turning off ReadOnly
            // makes the selection column, the only column not marked read-only, editable.
            dgv.AllowUserToAddRows = true;
            dgv.ReadOnly = false;
        }

        public void IniciarProgressProcesso(int maximo)
        {
            progressProcesso.Value = 0;
            progressProcesso.Maximum = maximo;
            progressProcesso.Visible = true;
        }

        public void FinalizarProgressProcesso()
        {
            progressProcesso.Value = 0;
            progressProcesso.Maximum = 0;
            progressProcesso.Visible = false;
        }

        public void PreencherGrid(IEnumerable<CteResumido> cteResumidos)
        {
            foreach (var nf in cteResumidos)
            {
                // Values follow the column order: hidden id 0, unchecked selection, status,
                // environment, issuer, addressee document, label, number, emission date, value,
                // NSU, key, info button, XML button text, and the object itself in the hidden
                // col_objeto. Rows whose CteResumido has no Empresa show the combo's selected
                // company as addressee.
                dgv.Rows.Add(0,
                             false,
                             nf.SituacaoNFe.ToString(),
                             nf.TipoAmbiente.ToString(),
                             nf.Nome,
                             (nf.Empresa == null ? ObterEmpresaSelecionada() : nf.Empresa).Documento.NumeroFormatado,
                             nf?.EtiquetaDfe?.Descricao,
                             nf.ChaveCte.Numero,
                             nf.DataHoraEmissao,
                             nf.ValorCte,
                             nf.NSU,
                             nf.ChaveCte.Chave,
                             "",
                             string.IsNullOrEmpty(nf.CaminhoXml) ? "" : "Visualizar",
                             nf);

                // With the placeholder row still present, RowCount - 2 is the row just added. For
                // example, after three adds RowCount is 4 and the index is 2.
                if (nf.EtiquetaDfe != null)
                {
                    dgv.Rows[dgv.RowCount - 2].Cells[col_etiqueta.Index].Style.BackColor = ApplicationsObjects.ColorConvert.ConvertStringToColor(nf?.EtiquetaDfe?.CorFundo);
                    dgv.Rows[dgv.RowCount - 2].Cells[col_etiqueta.Index].Style.ForeColor = ApplicationsObjects.ColorConvert.ConvertStringToColor(nf?.EtiquetaDfe?.CorLetra);
                }
            }

            // Removing the placeholder matters because ObterCtesSelecionadosDoGrid casts every
            // row's selection cell to bool.
            dgv.AllowUserToAddRows = false;
        }

        public CteResumido ConverterParaCteResumido(cteProc ctePro, long nsu, string caminhoXml, int empresaId)
        {
            // tpCTe is matched to the operation enum by name. tpAmb is turned into its integer
            // value and matched by number. If either parse fails, the enum's default value is
            // used.
            Enum.TryParse<ETipoOperacaoNfe>(ctePro.CTe.infCte.ide.tpCTe.ToString(), out var tipoOperacao);
            Enum.TryParse<ETipoAmbiente>(ctePro.CTe.infCte.ide.tpAmb.GetHashCode().ToString(), out var tipoAmbiente);

            // Version 3.0, an empty CPF and the Autorizado status are fixed for every downloaded
            // CT-e. The emission time is rebuilt from its parts, which drops the UTC offset and
            // any fraction of a second.
            return CteResumido.Factory.Create(nSU: nsu,
                                                empresaId: empresaId,
                                                 versao: 3.0m,
                                                 chaveCte: new ChaveNFe(ExtCTe.Chave(ctePro.CTe)),
                                                 cNPJ: new CNPJ(ctePro.CTe.infCte.emit.CNPJ),
                                                 cPF: new CPF(""),
                                                 nome: ctePro.CTe.infCte.emit.xNome,
                                                 iE: ctePro.CTe.infCte.emit.IE,
                                                 dataHoraEmissao: new DateTime(ctePro.CTe.infCte.ide.dhEmi.Year, ctePro.CTe.infCte.ide.dhEmi.Month, ctePro.CTe.infCte.ide.dhEmi.Day, ctePro.CTe.infCte.ide.dhEmi.Hour, ctePro.CTe.infCte.ide.dhEmi.Minute, ctePro.CTe.infCte.ide.dhEmi.Second),
                                                 tipoOperacaoNF: tipoOperacao,
                                                 valorCte: ctePro.CTe.infCte.vPrest.vTPrest,
                                                 dataHoraRecibo: ctePro.protCTe.infProt.dhRecbto.DateTime,
                                                 numeroProtocolo: long.Parse(ctePro.protCTe.infProt.nProt),
                                                 ESituacaoNFe.Autorizado,
                                                 tipoAmbiente: tipoAmbiente,
                                                 caminhoXml: caminhoXml,
                                                 xml: ExtCteProc.ObterXmlString(ctePro));
        }

        public async void Pesquisar()
        {
            if (cmbEmpresa.SelectedItem == null)
                return;

            List<CteResumido> ctes = new List<CteResumido>();
            // A valid key in the key box takes priority: it searches by that key alone, ignoring
            // the company and the period.
            ChaveNFe chaveNFe = new ChaveNFe(txtPorChave.Text);

            IniciaConfigGrid();

            var empresaSelecionada = ObterEmpresaSelecionada();

            if (chaveNFe.Valid)
            {
                var result = await _cteResumidoService.ObterPorChave(chaveNFe.Chave);
                if (result != null)
                    ctes.Add(result);
            }
            else
            {
                // Without a valid key, the search uses the selected company and the date parts of
                // both pickers.
                ctes.AddRange(await _cteResumidoService.ObterPorEmpresaEPeriodo(empresaSelecionada.Id, this.dtEmissaoInicial.Value.Date, this.dtEmissaoFinal.Value.Date));
            }

            PreencherGrid(ctes);
        }

        public Empresa ObterEmpresaSelecionada()
        {
            // Warns the user and returns null when nothing is selected; callers must handle null.
            if (cmbEmpresa.SelectedItem == null)
            {
                MessageBox.Show("Selecione uma empresa", "Atenção", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            return (Empresa)cmbEmpresa.SelectedItem;
        }

        public ICollection<CteResumido> ObterCtesSelecionadosDoGrid(bool utilizarLinhaCorrenteSelecionada)
        {
            ICollection<CteResumido> ctes = new Collection<CteResumido>();

            // True means use only the grid's current row, as double-click and the context menu do.
            // False means every row whose selection checkbox is ticked.
            if (utilizarLinhaCorrenteSelecionada)
            {
                // A missing current row also gives null here, through the ?. operator, so both
                // cases warn and return an empty collection.
                if (dgv.CurrentRow?.Cells[col_selecao.Index].Value == null)
                {
                    ApplicationsObjects.MensagemTelaWindowsForms.Alerta("Nenhuma linha foi selecionada");
                    return ctes;
                }

                var cte = (CteResumido)dgv.CurrentRow.Cells[col_objeto.Index].Value;
                ctes.Add(cte);
            }
            else
            {
                foreach (DataGridViewRow linha in dgv.Rows)
                {
                    if ((bool)linha.Cells[col_selecao.Index].Value)
                    {
                        ctes.Add((CteResumido)linha.Cells[col_objeto.Index].Value);
                    }
                }
            }

            return ctes;
        }

        public CTe.Dacte.Fast.DacteFrCte GetReport()
        {
            CTe.Classes.cteProc cteProc = null;

            try
            {
                System.Windows.Forms.OpenFileDialog d = new System.Windows.Forms.OpenFileDialog
                {
                    Title = "Carrgar xml CTeProc",
                    FileName = @"",
                    DefaultExt = ".xml",
                    Filter = "Arquivo XML(.xml) | *.xml"
                };

                // If the dialog is cancelled, FileName stays empty, File.Exists is false and null
                // is returned.
                d.ShowDialog();
                var caminhoXml = d.FileName;

                if (!System.IO.File.Exists(caminhoXml))
                    return null;

                try
                {
                    // Reads the file as a cteProc first. If that fails, it reads it as a bare CTe
                    // with an empty protocol so it can still be printed.
                    cteProc = DFe.Utils.FuncoesXml.ArquivoXmlParaClasse<CTe.Classes.cteProc>(caminhoXml);
                }
                catch
                {
                    cteProc = new CTe.Classes.cteProc()
                    {
                        CTe = DFe.Utils.FuncoesXml.ArquivoXmlParaClasse<CTe.Classes.CTe>(caminhoXml),
                        protCTe = new CTe.Classes.Protocolo.protCTe()
                    };
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Configurar impressão", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }

            var configuracao = new ConfiguracaoDacte()
            {
                Logomarca = null,
                DocumentoCancelado = false,
                Desenvolvedor = "ZenrorenPrime",
                QuebrarLinhasObservacao = false
            };

            try
            {
                return new DacteFrCte(cteProc, configuracao, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Configurar impressão", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
        }

        private void GerarPDFDacte(CteResumido cteResumido)
        {
            // Needs the stored XML text, so callers pass a record reloaded by Id rather than the
            // grid's object.
            if (cteResumido.Xml == null)
            {
                ApplicationsObjects.MensagemTelaWindowsForms.Alerta("Xml não localizado:\n\n" + cteResumido.ChaveCte.Chave);
                return;
            }

            var cteProc = DFe.Utils.FuncoesXml.XmlStringParaClasse<cteProc>(cteResumido.Xml.Xml);

            var configuracao = new ConfiguracaoDacte()
            {
                Logomarca = null,
                DocumentoCancelado = false,
                Desenvolvedor = "ZenrorenPrime",
                QuebrarLinhasObservacao = false
            };

            DacteFrCte dacte = new DacteFrCte(cteProc, configuracao, "");
            // The PDF is written next to the saved XML with the same name and a .pdf extension. An
            // existing PDF is deleted first, and the file is opened in the viewer once it is
            // exported.
            var caminhoPdf = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(cteResumido.CaminhoXml), System.IO.Path.GetFileNameWithoutExtension(cteResumido.CaminhoXml) + ".pdf");

            if (System.IO.File.Exists(caminhoPdf))
                System.IO.File.Delete(caminhoPdf);

            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(caminhoPdf)))
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(caminhoPdf));

            dacte.ExportarPdf(caminhoPdf);

            ArquivoVisualizar.Visualizar(caminhoPdf);
        }

        private void MarcarDesmarcarTodos()
        {
            todosMarcados = !todosMarcados;
            foreach (DataGridViewRow linha in dgv.Rows)
            {
                // Applies the same value to every row, including rows the user ticked one by one.
                linha.Cells[col_selecao.Index].Value = todosMarcados;
            }
        }

        #region eventos da view

        private void BtnSincronizar_Click(object sender, EventArgs e)
        {
            Iniciar(ETipoVerificacao.Manual);
        }

        private void BtnPesquisa_Click(object sender, EventArgs e)
        {
            Pesquisar();
        }

        private async void Dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            if (dgv.Columns[e.ColumnIndex].Name == col_visualizar_xml.Name)
            {
                // The grid's object is reloaded by Id before use, because only the loaded record's
                // Xml is checked here. .Result blocks until it arrives.
                var cteResumido = (CteResumido)dgv.CurrentRow.Cells[col_objeto.Index].Value;
                cteResumido = _cteResumidoService.ObterPorId(cteResumido.Id).Result;

                if (cteResumido.Xml != null)
                {
                    FrmVisualizarXml frmVisualizar = new FrmVisualizarXml(cteResumido.Xml.Xml, cteResumido.ChaveCte.Chave);
                    frmVisualizar.ShowDialog(this);
                }
                else
                    MessageBox.Show("Não existe xml vinculado a este documento", "Informação", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (dgv.Columns[e.ColumnIndex].Name == col_etiqueta.Name)
            {
                FrmEtiquetaDfeSelecionar frmEtiquetaDfeSelecionar = new FrmEtiquetaDfeSelecionar();
                frmEtiquetaDfeSelecionar.ShowDialog(this);

                // Closing the picker without choosing a label leaves the row unchanged.
                if (frmEtiquetaDfeSelecionar.etiquetaDfe == null)
                    return;

                var cteResumido = (CteResumido)dgv.CurrentRow.Cells[col_objeto.Index].Value;
                cteResumido.DefinirEtiqueta(frmEtiquetaDfeSelecionar.etiquetaDfe.Id);

                // The label is saved first; then the row's object, text and colours are updated to
                // match.
                await _cteResumidoService.DefinirEtiquetaDfe(cteResumido);

                dgv.CurrentRow.Cells[col_objeto.Index].Value = cteResumido;
                dgv.CurrentRow.Cells[col_etiqueta.Index].Value = frmEtiquetaDfeSelecionar.etiquetaDfe.Descricao;
                dgv.CurrentRow.Cells[col_etiqueta.Index].Style.BackColor = ApplicationsObjects.ColorConvert.ConvertStringToColor(frmEtiquetaDfeSelecionar.etiquetaDfe.CorFundo);
                dgv.CurrentRow.Cells[col_etiqueta.Index].Style.ForeColor = ApplicationsObjects.ColorConvert.ConvertStringToColor(frmEtiquetaDfeSelecionar.etiquetaDfe.CorLetra);
            }
        }

        private void BtnFilter_Click(object sender, EventArgs e)
        {
            _maisFiltros = !_maisFiltros;
            ConfigurarMenuPesquisa();
        }

        private void CmbEmpresa_SelectedValueChanged(object sender, EventArgs e)
        {
            PreencherGridPadrao();
        }

        private async void BtnDanfe_Click(object sender, EventArgs e)
        {
            var ctesSelecionados = ObterCtesSelecionadosDoGrid(false);
            foreach (var cte in ctesSelecionados)
            {
                // Each ticked CT-e is reloaded by Id, turned into a PDF and opened, one after
                // another.
                GerarPDFDacte(await _cteResumidoService.ObterPorId(cte.Id));
            }

        }

        private void Dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            var ctesSelecionados = ObterCtesSelecionadosDoGrid(true);
            if (ctesSelecionados.Count == 0)
                return;
            // Double-click prints only the current row, and only after ObterCtesSelecionadosDoGrid
            // has confirmed a row exists.
            GerarPDFDacte(_cteResumidoService.ObterPorId(ctesSelecionados.FirstOrDefault().Id).Result);
        }

        private void BtnExportarXml_Click(object sender, EventArgs e)
        {
            var ctesSelecionados = ObterCtesSelecionadosDoGrid(false);

            if (ctesSelecionados.Count() == 0)
            {
                MensagemTelaWindowsForms.Alerta("Nenhum Cte foi selecionado");
                return;
            }

            var favDialog = new FolderBrowserDialog();

            if (favDialog.ShowDialog() != DialogResult.OK)
                return;
            if (string.IsNullOrEmpty(favDialog.SelectedPath))
                return;
            if (!System.IO.Directory.Exists(favDialog.SelectedPath))
                return;

            // Only the earliest and latest emission dates of the ticked rows are used. The export
            // asks the service for the selected company's CT-e with XML across that whole date
            // span, not for the ticked rows themselves.
            var menorData = ctesSelecionados.Select(x => x.DataHoraEmissao).Min();
            var maiorData = ctesSelecionados.Select(x => x.DataHoraEmissao).Max();

            var ctesComXml = _cteResumidoService.ObterPorEmpresaEPeriodoComXml(ObterEmpresaSelecionada().Id, menorData.Date, maiorData.Date);

            // The export label is both dates formatted dd.MM.yyyy and joined by "_a_".
            XmlExportacao.ExportarXml(ctesComXml.Result, favDialog.SelectedPath, string.Format("{0:dd.MM.yyyy}_a_{1:dd.MM.yyyy}", menorData, maiorData));
        }

        private void CkbTodos_CheckedChanged(object sender, EventArgs e)
        {
            MarcarDesmarcarTodos();
        }

        private void ContextMenuexportarXml_Click(object sender, EventArgs e)
        {
            var ctesSelecionados = ObterCtesSelecionadosDoGrid(true);
            // Exports only the current row's CT-e, reloaded by Id, with an empty label.
            var ctePorId = _cteResumidoService.ObterPorId(ctesSelecionados.FirstOrDefault().Id).Result;

            System.Windows.Forms.FolderBrowserDialog saveFileDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                XmlExportacao.ExportarXml(new List<CteResumido> { ctePorId }, saveFileDialog.SelectedPath, "");
            }
        }

        #endregion

        /// <summary>
        /// Each radio change reloads the company list. The method reads whichever button is checked
        /// at that moment, so the events from both the button being cleared and the button being
        /// set lead to the same list.
        /// </summary>
        private void RdbEmpFiltroTodos_CheckedChanged(object sender, EventArgs e)
        {
            PreencherEmpresas();
        }

        private void RdbEmpFiltroA1_CheckedChanged(object sender, EventArgs e)
        {
            PreencherEmpresas();
        }

        private void RdbEmpFiltroA3_CheckedChanged(object sender, EventArgs e)
        {
            PreencherEmpresas();
        }
    }
}
