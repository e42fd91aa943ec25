using DFe.Classes.Entidades;
using DFe.Classes.Flags;
using Newtonsoft.Json;
using NFe.Classes.Informacoes.Identificacao.Tipos;
using NFe.Classes.Servicos.Tipos;
using Zenroren.MDFe.Domain.Conversoes;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using Zenroren.MDFe.Forms.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Zenroren.MDFe.Forms
{
    public partial class FrmManifestacaoNfe : Form
    {
        /// <summary>
        /// async void means callers cannot await this and its exceptions are not returned to them.
        /// A missing config, a missing item with Id 1, or an invalid Json throws here.
        /// </summary>
        public async void ConfigurarComboboxTipoManifestacao()
        {
            List<string> itensLiberados = new List<string>();

            var config = await _configTelaRepository.ObterPorId(1);
            var itemPermissao = config.Itens.FirstOrDefault(x => x.Id == 1);

            // This runs after itemPermissao is taken but before its Json is parsed. Its
            // replacement of brackets with braces is what makes the Json readable.
            config.TrocarParentesPorChavesDosItens();

            dynamic json = JsonConvert.DeserializeObject<dynamic>(itemPermissao.Json);
            bool liberado = false;

            foreach (var item in json)
            {
                // A Valor that cannot be parsed counts as false, so that entry is not allowed.
                bool.TryParse(item.Valor.ToString(), out liberado);

                foreach (var itemManifestacao in cmbManifestacao.Items)
                {
                    // Matching uses Contains, so one Descricao can match any combo item whose text
                    // includes it. Only the first match is kept.
                    if (itemManifestacao.ToString().Contains(item.Descricao.ToString()) && liberado)
                    {
                        itensLiberados.Add(itemManifestacao.ToString());
                        break;
                    }
                }
            }

            // The combo is rebuilt with only the allowed entries, so an empty permission list
            // leaves it empty.
            cmbManifestacao.Items.Clear();

            foreach (string item in itensLiberados)
                cmbManifestacao.Items.Add(item);


        }

        public void ConfigurarMenuPesquisa()
        {
            if (_maisFiltros)
            {
                ckbTodos.Location = new Point(10, 236);
                pnlSubTopo.Size = new Size(901, 136);
                btnFilter.Image = Resources.filter_fechar;
                return;
            }

            btnFilter.Image = Resources.filter_abrir;
            ckbTodos.Location = new Point(10, 175);
            pnlSubTopo.Size = new Size(901, 75);
            LimparPesquisasAbertar();

        }

        public void LimparPesquisasAbertar()
        {
            txtPorChave.Text = string.Empty;

            // SelectedIndex is only set once the status list is bound; before that the combo has
            // no items to select.
            if (cmbPorStatus.DataSource != null)
            {
                cmbPorStatus.SelectedIndex = 0;
            }
        }

        public async void PreecherConfiguracaoGeral()
        {
            var configuracoesGerais = await _configuracaoGeralServico.ObterTodos();
            if (configuracoesGerais.Count() == 0)
                return;

            _configuracaoGeral = configuracoesGerais.FirstOrDefault();

        }

        public void ConfiugurarComboboxEmpresas()
        {
            cmbEmpresa.ValueMember = "Id";
            cmbEmpresa.DisplayMember = "ToString";
        }

        public void PreencherEmpresas()
        {
            IEnumerable<Empresa> empresas = null;

            if (rdbEmpFiltroA1.Checked)
            {
                // .Result blocks the UI thread until the query ends.
                empresas = _empresaService.ObterPorCertificadoA1Nfe().Result;
            }
            else if (rdbEmpFiltroA3.Checked)
            {
                empresas = _empresaService.ObterPorCertificadoA3Nfe().Result;
            }
            else
            {
                empresas = _empresaService.ObterTodos().Result;
            }

            // With no companies the combo keeps its previous list and selection.
            if (empresas.Count() == 0)
                return;

            // DataSource is cleared before the members are set again so the binding is rebuilt
            // with Id/ToString.
            cmbEmpresa.DataSource = null;

            ConfiugurarComboboxEmpresas();

            cmbEmpresa.DataSource = empresas.ToList();
            var empresa = empresas.FirstOrDefault();
            cmbEmpresa.SelectedValue = empresa?.Id;
        }

        public void PreeherPorStatus()
        {
            var status = new Dictionary<int, string>()
                    {
                        { -1, "Todos" },
                        { EStatusNfe.Verificada.GetHashCode(), StatusNfeConversao.ObterDescricao(EStatusNfe.Verificada.GetHashCode()) },
                        { EStatusNfe.TeNfeCancelamentoOk.GetHashCode(), StatusNfeConversao.ObterDescricao(EStatusNfe.TeNfeCancelamentoOk.GetHashCode()) },
                        { EStatusNfe.ConfirmacaoOk.GetHashCode(), StatusNfeConversao.ObterDescricao(EStatusNfe.ConfirmacaoOk.GetHashCode()) },
                        { EStatusNfe.NaoRealizadaOk.GetHashCode(), StatusNfeConversao.ObterDescricao(EStatusNfe.NaoRealizadaOk.GetHashCode()) },
                        { EStatusNfe.DesconhecimentoOk.GetHashCode(), StatusNfeConversao.ObterDescricao(EStatusNfe.DesconhecimentoOk.GetHashCode()) },
                        { 100, "Sem XML" },
                    };

            cmbPorStatus.ValueMember = "Key";
            cmbPorStatus.DisplayMember = "Value";
            cmbPorStatus.DataSource = status.ToList();
            cmbPorStatus.SelectedValue = -1;
        }

        /// <summary>
        /// Mutates the process-wide NFe.Utils.ConfiguracaoServico.Instancia and returns that same
        /// object, so two companies cannot be configured at once; whichever call ran last wins.
        /// </summary>
        public NFe.Utils.ConfiguracaoServico ObterConfiguracao(Empresa empresa)
        {
            // Start with no cache so A3 certificates are read fresh each call; only the A1 branch
            // turns caching back on, since its file and password are fixed per company.
            NFe.Utils.ConfiguracaoServico.Instancia.Certificado.ManterDadosEmCache = false;

            // A3 gets a serial-based lookup. Any other type leaves the previous company's
            // certificate settings in the shared instance.
            if (empresa.CertificadoDigital.TipoCertificado == ETipoCertificado.A3)
            {
                NFe.Utils.ConfiguracaoServico.Instancia.Certificado.TipoCertificado = DFe.Utils.TipoCertificado.A3DentroDoSistema;
                NFe.Utils.ConfiguracaoServico.Instancia.Certificado.Serial = empresa.CertificadoDigital.NumeroSerie;
            }
            else if (empresa.CertificadoDigital.TipoCertificado == ETipoCertificado.A1)
            {
                NFe.Utils.ConfiguracaoServico.Instancia.Certificado.TipoCertificado = DFe.Utils.TipoCertificado.A1;
                NFe.Utils.ConfiguracaoServico.Instancia.Certificado.Arquivo = empresa.CertificadoDigital.CaminhoArquivo;
                NFe.Utils.ConfiguracaoServico.Instancia.Certificado.Senha = empresa.CertificadoDigital.Senha.Decriptografada;
                NFe.Utils.ConfiguracaoServico.Instancia.Certificado.ManterDadosEmCache = true;
            }

            NFe.Utils.ConfiguracaoServico.Instancia.RemoverAcentos = true;
            NFe.Utils.ConfiguracaoServico.Instancia.tpAmb = empresa.Configuracao.TipoAmbiente == ETipoAmbiente.Producao ? TipoAmbiente.Producao : TipoAmbiente.Homologacao;
            Estado estado;
            // If the UF text does not parse, TryParse leaves estado at the enum's default and cUF
            // is set to that value without any error.
            Enum.TryParse(empresa.UF.ToString(), true, out estado);
            NFe.Utils.ConfiguracaoServico.Instancia.cUF = estado;
            NFe.Utils.ConfiguracaoServico.Instancia.ModeloDocumento = ModeloDocumento.MDFe;
            NFe.Utils.ConfiguracaoServico.Instancia.tpEmis = TipoEmissao.teNormal;
            // Requires PreecherConfiguracaoGeral to have finished first; while _configuracaoGeral
            // is unset this line throws.
            NFe.Utils.ConfiguracaoServico.Instancia.TimeOut = _configuracaoGeral.TimeOut;
            NFe.Utils.ConfiguracaoServico.Instancia.ProtocoloDeSeguranca = _configuracaoGeral.SecurityProtocolType;

            NFe.Utils.ConfiguracaoServico.Instancia.VersaoRecepcaoEventoManifestacaoDestinatario = VersaoServico.Versao400;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoLayout = VersaoServico.Versao400;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoRecepcaoEventoCceCancelamento = VersaoServico.Versao400;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoRecepcaoEventoEpec = VersaoServico.Versao100;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNfeRecepcao = VersaoServico.Versao100;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNfeRetRecepcao = VersaoServico.Versao100;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNfeConsultaCadastro = VersaoServico.Versao400;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNfeInutilizacao = VersaoServico.Versao310;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNfeConsultaProtocolo = VersaoServico.Versao400;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNfeStatusServico = VersaoServico.Versao400;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNFeAutorizacao = VersaoServico.Versao400;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNFeRetAutorizacao = VersaoServico.Versao400;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNFeDistribuicaoDFe = VersaoServico.Versao100;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNfeConsultaDest = VersaoServico.Versao100;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNfeDownloadNF = VersaoServico.Versao300;
            NFe.Utils.ConfiguracaoServico.Instancia.VersaoNfceAministracaoCSC = VersaoServico.Versao100;
            NFe.Utils.ConfiguracaoServico.Instancia.DiretorioSchemas = _configuracaoGeral.CaminhoSchemas;

            NFe.Utils.ConfiguracaoServico.Instancia.SalvarXmlServicos = _configuracaoGeral.SalvarTodosDfesBaixados;
            var dataAgora = DateTime.Now;

            NFe.Utils.ConfiguracaoServico.Instancia.DiretorioSalvarXml = Path.Combine(_configuracaoGeral.CaminhoSalvarXml,
                "Destinatario " + empresa.Documento.Numero,
                "Todos",
                dataAgora.ToString("yyyy"),
                dataAgora.ToString("MM"),
                dataAgora.ToString("dd"));

            if (!Directory.Exists(NFe.Utils.ConfiguracaoServico.Instancia.DiretorioSalvarXml))
                Directory.CreateDirectory(NFe.Utils.ConfiguracaoServico.Instancia.DiretorioSalvarXml);

            return NFe.Utils.ConfiguracaoServico.Instancia;
        }

        /// <summary>
        /// Returns false without a message in automatic mode, so a scheduled run skips the company
        /// silently. Only manual mode shows alerts.
        /// </summary>
        public async Task<bool> ValidarAntesDeSincronizar(Empresa empresa, ETipoVerificacao tipoVerificacao)
        {
            if (empresa.CertificadoDigital.CertificadoEstaVencido)
            {
                if (tipoVerificacao == ETipoVerificacao.Manual)
                    MensagemTelaWindowsForms.Alerta("Certificado digital vencido");

                return false;
            }

            // The interval check reads the record saved for the NF-e model, even though the shared
            // configuration above uses ModeloDocumento.MDFe.
            var ultimaVerificacao = await _verificacaoWebServiceService.ObterPorEmpresaETipoAmbienteEModelo(empresa.Id, empresa.Configuracao.TipoAmbiente, ModeloDocumento.NFe.GetHashCode());

            if (ultimaVerificacao != null)
            {
                // The alert text gives a 1:10 gap between queries. A missing record means no
                // earlier query, so syncing is allowed.
                if (!ultimaVerificacao.PodeFazerNovaVerificacaoWebService())
                {
                    if (tipoVerificacao == ETipoVerificacao.Manual)
                        MensagemTelaWindowsForms.Alerta($"Segundo Nota Técnica 2014/002, é necessário um intervalo de 1 hora entre as consultas, fixamos em 1:10, faltam {ultimaVerificacao.TempoRestanteEmMinutosParaProximaVerificacao()} min para próxima consulta.");

                    return false;
                }
            }

            return true;
        }

        public Empresa ObterEmpresaSelecionada()
        {
            if (cmbEmpresa.SelectedItem == null)
            {
                MensagemTelaWindowsForms.Alerta("Selecione uma empresa");
                return null;
            }

            return (Empresa)cmbEmpresa.SelectedItem;
        }

        /// <summary>
        /// Automatic mode goes through every company with an A1 certificate and does not look at
        /// the combo box. Manual mode works only on the selected company.
        /// </summary>
        public async Task Iniciar(ETipoVerificacao tipoVerificacao = ETipoVerificacao.Automatico)
        {
            if (FrmMain.SISTEMA_EXPIRADO)
            {
                MensagemTelaWindowsForms.Alerta("Sistema Expirado, não é possível sincronizar");
                return;
            }

            if (tipoVerificacao == ETipoVerificacao.Automatico)
            {
                if (!VerificarSeTemInternet(false))
                    return;

                var empresas = await _empresaService.ObterPorCertificadoA1Nfe();

                foreach (var empresa in empresas)
                {
                    if (await ValidarAntesDeSincronizar(empresa, tipoVerificacao))
                    {
                        if (empresa.Configuracao.SincronizaNFeAutomaticamente)
                        {
                            FrmMain.ArquivoLog("NF-e", "INICIO " + empresa.Nome + " - " + empresa.Documento.NumeroFormatado);
                            await Sincronizar(empresa, tipoVerificacao);

                            await ManifestarCienciaEDownloadAutomaticamente(empresa);

                            FrmMain.ArquivoLog("NF-e", "FIM " + empresa.Nome + " - " + empresa.Documento.NumeroFormatado);

                            // Writes the closing log entry after the last company. It is only
                            // reached when that company passes validation and has automatic sync
                            // on; otherwise the entry is never written.
                            if (empresas.Last().Id == empresa.Id)
                                FrmMain.ArquivoLog("", "", true);
                        }
                    }
                }
                return;
            }

            if (!VerificarSeTemInternet(true))
                return;

            var empresaSelecionada = ObterEmpresaSelecionada();

            if (empresaSelecionada == null)
                return;

            if (!await ValidarAntesDeSincronizar(empresaSelecionada, tipoVerificacao))
                return;

            // Sync must run before acknowledgement and download, because these act on the invoices
            // that sync brings in.
            await Sincronizar(empresaSelecionada, tipoVerificacao);
            await ManifestarCienciaEDownloadAutomaticamente(empresaSelecionada);

        }
    }
}
