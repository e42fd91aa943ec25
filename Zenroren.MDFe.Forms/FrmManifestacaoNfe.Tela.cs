using DFe.Classes.Entidades;
using DFe.Classes.Flags;
using Newtonsoft.Json;
using NFe.Classes.Informacoes.Identificacao.Tipos;
using NFe.Classes.Servicos.Evento;
using NFe.Classes.Servicos.Tipos;
using NFe.Danfe.Base;
using NFe.Danfe.Fast;
using NFe.Servicos;
using Zenroren.MDFe.Domain.Conversoes;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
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
        /// async void, so callers cannot await it and the combo may change after they return. The
        /// permission Json is read as a list of entries with Descricao and Valor. For each entry
        /// whose Valor parses to true, the first combo item whose text contains Descricao is kept.
        /// The combo is then rebuilt in the order of the JSON entries, not its own order. An entry
        /// whose Valor is "false" drops its item, and if every entry is false the combo ends up
        /// empty.
        /// </summary>
        public async void ConfigurarComboboxTipoManifestacao()
        {
            List<string> itensLiberados = new List<string>();

            var config = await _configTelaRepository.ObterPorId(1);
            var itemPermissao = config?.Itens.FirstOrDefault(x => x.Id == 1);
            // Without the screen's permissions the combo keeps its designer entries.
            if (itemPermissao == null)
                return;

            config.TrocarParentesPorChavesDosItens();

            dynamic json = JsonConvert.DeserializeObject<dynamic>(itemPermissao.Json);
            bool liberado = false;

            foreach (var item in json)
            {
                // TryParse writes false when Valor is not a boolean, so such an entry counts as
                // not released and no value carries over from the previous entry.
                bool.TryParse(item.Valor.ToString(), out liberado);

                foreach (var itemManifestacao in cmbManifestacao.Items)
                {
                    // Contains is a case-sensitive substring match. The break keeps only the first
                    // matching item per entry, but two entries matching the same item add it
                    // twice.
                    if (itemManifestacao.ToString().Contains(item.Descricao.ToString()) && liberado)
                    {
                        itensLiberados.Add(itemManifestacao.ToString());
                        break;
                    }
                }
            }

            // Runs even when nothing was released, leaving the combo with no items.
            cmbManifestacao.Items.Clear();

            foreach (string item in itensLiberados)
                cmbManifestacao.Items.Add(item);


        }

        /// <summary>
        /// Expanded mode makes the panel 136 high and moves the checkbox to 236; collapsed mode
        /// uses 75 and 175. Collapsing also resets the extra filters, so the key and status that
        /// Pesquisar reads cannot stay active while they are hidden.
        /// </summary>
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
            LimparPesquisasAbertas();

        }

        public void LimparPesquisasAbertas()
        {
            txtPorChave.Text = string.Empty;

            if (cmbPorStatus.DataSource != null)
            {
                cmbPorStatus.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// async void, so _configuracaoGeral is only set once the query completes. When no record
        /// exists it keeps its previous value; otherwise the first record is used.
        /// </summary>
        public async void PreencherConfiguracaoGeral()
        {
            var configuracoesGerais = await _configuracaoGeralServico.ObterTodos();
            if (configuracoesGerais.Count() == 0)
                return;

            _configuracaoGeral = configuracoesGerais.FirstOrDefault();

        }

        /// <summary>
        /// Called by PreencherEmpresas between clearing and re-setting DataSource, so the members
        /// are in place when the new list is bound.
        /// </summary>
        public void ConfigurarComboboxEmpresas()
        {
            cmbEmpresa.ValueMember = "Id";
            cmbEmpresa.DisplayMember = "ToString";
        }

        /// <summary>
        /// The radio buttons pick the query: A1 NF-e certificates, A3 NF-e certificates, or all
        /// companies. Each query is awaited synchronously through Result on the calling thread.
        /// </summary>
        public void PreencherEmpresas()
        {
            IEnumerable<Empresa> empresas = null;

            if (rdbEmpFiltroA1.Checked)
            {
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

            // An empty result returns before touching the combo, so the previously bound list
            // stays.
            if (empresas.Count() == 0)
                return;

            cmbEmpresa.DataSource = null;

            ConfigurarComboboxEmpresas();

            cmbEmpresa.DataSource = empresas.ToList();
            var empresa = empresas.FirstOrDefault();
            // Selects the first company; when that changes the value,
            // CmbEmpresa_SelectedValueChanged refills the grid.
            cmbEmpresa.SelectedValue = empresa?.Id;
        }

        public void PreencherPorStatus()
        {
            // Keys are the status codes via GetHashCode, the same conversion Pesquisar applies to
            // x.Status when filtering, plus -1 and 100, which Pesquisar treats as "all" and "no
            // XML path". A Dictionary initializer throws on a repeated key, so no listed status
            // may share its code with -1, 100 or another status.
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
        /// Returns the library's shared instance after writing this company's certificate,
        /// environment, state, versions and folders into it. Any ServicosNFe built earlier with the
        /// same instance sees these values too.
        /// </summary>
        public NFe.Utils.ConfiguracaoServico ObterConfiguracao(Empresa empresa)
        {
            // Reset on every call; only the A1 branch turns caching back on.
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
            // Case-insensitive parse of the company's UF; on failure TryParse leaves estado at its
            // default value, and that default is what cUF receives.
            Enum.TryParse(empresa.UF.ToString(), true, out estado);
            NFe.Utils.ConfiguracaoServico.Instancia.cUF = estado;
            NFe.Utils.ConfiguracaoServico.Instancia.ModeloDocumento = ModeloDocumento.NFe;
            NFe.Utils.ConfiguracaoServico.Instancia.tpEmis = TipoEmissao.teNormal;
            // Requires PreencherConfiguracaoGeral to have finished first; while _configuracaoGeral
            // is unset this line throws.
            NFe.Utils.ConfiguracaoServico.Instancia.TimeOut = _configuracaoGeral.TimeOut;
            NFe.Utils.ConfiguracaoServico.Instancia.ProtocoloDeSeguranca = _configuracaoGeral.SecurityProtocolType;

            // Fixed per-service layout versions. The manifestation event used by
            // EnviarManifestacao is set to 4.00, and the distribution service used by
            // BaixarPorChavesENSUs to 1.00.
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

            // Creates the day folder on the first call of each day for each company.
            if (!Directory.Exists(NFe.Utils.ConfiguracaoServico.Instancia.DiretorioSalvarXml))
                Directory.CreateDirectory(NFe.Utils.ConfiguracaoServico.Instancia.DiretorioSalvarXml);

            return NFe.Utils.ConfiguracaoServico.Instancia;
        }

        /// <summary>
        /// Returns false for an expired certificate or when the last recorded check is too recent;
        /// the alerts appear only for manual runs. With no recorded check it returns true. It does
        /// not record the new check itself.
        /// </summary>
        public async Task<bool> ValidarAntesDeSincronizar(Empresa empresa, ETipoVerificacao tipoVerificacao)
        {
            if (empresa.CertificadoDigital.CertificadoEstaVencido)
            {
                if (tipoVerificacao == ETipoVerificacao.Manual)
                    MensagemTelaWindowsForms.Alerta("Certificado digital vencido");

                return false;
            }

            // The interval check reads the record saved for the NF-e model, the model the shared
            // configuration above uses.
            var ultimaVerificacao = await _verificacaoWebServiceService.ObterPorEmpresaETipoAmbienteEModelo(empresa.Id, empresa.Configuracao.TipoAmbiente, ModeloDocumento.NFe.GetHashCode());

            if (ultimaVerificacao != null)
            {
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
        /// Automatic runs stop silently on an expired system or no internet; manual runs show a
        /// message instead. Sincronizar runs before ManifestarCienciaEDownloadAutomaticamente in
        /// both paths.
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

                // The automatic path only ever visits companies with an A1 NF-e certificate.
                var empresas = await _empresaService.ObterPorCertificadoA1Nfe();

                foreach (var empresa in empresas)
                {
                    // Validation runs before the SincronizaNFeAutomaticamente flag is read, so the
                    // interval lookup happens even for companies that are then skipped.
                    if (await ValidarAntesDeSincronizar(empresa, tipoVerificacao))
                    {
                        if (empresa.Configuracao.SincronizaNFeAutomaticamente)
                        {
                            FrmMain.ArquivoLog("NF-e", "INICIO " + empresa.Nome + " - " + empresa.Documento.NumeroFormatado);
                            await Sincronizar(empresa, tipoVerificacao);

                            await ManifestarCienciaEDownloadAutomaticamente(empresa);

                            FrmMain.ArquivoLog("NF-e", "FIM " + empresa.Nome + " - " + empresa.Documento.NumeroFormatado);

                            // Compares by Id with the last company in the list. The closing log
                            // call is made only when that last company is itself synced in this
                            // run.
                            if (empresas.Last().Id == empresa.Id)
                                FrmMain.ArquivoLog("", "", true);
                        }
                    }
                }
                return;
            }

            if (!VerificarSeTemInternet(true))
                return;

            // Manual path: only the company selected in the combo is synced, after the same
            // validation with alerts shown.
            var empresaSelecionada = ObterEmpresaSelecionada();

            if (empresaSelecionada == null)
                return;

            if (!await ValidarAntesDeSincronizar(empresaSelecionada, tipoVerificacao))
                return;

            await Sincronizar(empresaSelecionada, tipoVerificacao);
            await ManifestarCienciaEDownloadAutomaticamente(empresaSelecionada);

        }

        /// <summary>
        /// Desconhecimento and operação não realizada: the same call as ciência with their event
        /// types, each recorded by the service's handler of its type.
        /// </summary>
        public async Task EnviarManifestacao(Empresa empresa, ICollection<NfeResumida> nfes, NFeTipoEvento tipoEvento)
        {
            // Any exception, including certificate or folder errors raised while building the
            // configuration, is shown as an error message and ends the loop.
            try
            {
                if (!VerificarSeTemInternet(true))
                    return;

                ServicosNFe servicoNFe = new ServicosNFe(ObterConfiguracao(empresa), null);
                // Documents with Id 0 are skipped, so the service handlers only receive records
                // that have an Id.
                foreach (var nfe in nfes.Where(x => x.Id != 0))
                {
                    // One access key per request, with sequence and lot both 1. Each returned
                    // retEvento becomes an event record carrying its protocol, status code and
                    // registration time.
                    foreach (retEvento retEvento in servicoNFe.RecepcaoEventoManifestacaoDestinatario(1, 1, nfe.ChaveNfe.Chave, tipoEvento, empresa.Documento.Numero, null, null).Retorno.retEvento)
                    {
                        NfeResumidaEvento evento = NfeResumidaEvento.Factory.Create(nfe.Id, (int)tipoEvento, retEvento.infEvento.xEvento, retEvento.infEvento.dhRegEvento.DateTime, retEvento.infEvento.nProt, retEvento.infEvento.cStat, "");
                        // Marked on the object before the service handler runs, so the handler
                        // receives it already marked.
                        nfe.FoiManifestadoPeloEldeVex();
                        // Only two event types are routed; any type other than desconhecimento
                        // goes to EventoOperacaoNaoRealizada.
                        if (tipoEvento == NFeTipoEvento.TeMdDesconhecimentoDaOperacao)
                            await _nfeResumidaService.EventoDesconhecimentoDaOperacao(nfe, evento);
                        else
                            await _nfeResumidaService.EventoOperacaoNaoRealizada(nfe, evento);
                    }
                }
            }
            catch (Exception ex)
            {
                MensagemTelaWindowsForms.Erro(ex.Message);
            }
        }

        /// <summary>
        /// A valid access key takes priority over the period; the status filter then applies
        /// (-1 all, 100 those without XML).
        /// </summary>
        public async void Pesquisar()
        {
            var empresa = ObterEmpresaSelecionada();
            if (empresa == null)
                return;

            var chaveNFe = new ChaveNFe(txtPorChave.Text);
            var nfes = new List<NfeResumida>();

            // An invalid or empty key falls through to the period search, which uses only the date
            // parts of both pickers.
            if (chaveNFe.Valid)
            {
                var nfe = await _nfeResumidaService.ObterPorChaveEmpresaId(chaveNFe.Chave, empresa.Id);
                if (nfe != null)
                    nfes.Add(nfe);
            }
            else
                nfes.AddRange(await _nfeResumidaService.ObterPorEmpresaEPeriodo(empresa.Id, dtEmissaoInicial.Value.Date, dtEmissaoFinal.Value.Date));

            // Before the status combo is bound, SelectedValue is not an int, so the filter falls
            // back to -1.
            var status = cmbPorStatus.SelectedValue is int valor ? valor : -1;
            if (status == 100)
                nfes = nfes.Where(x => string.IsNullOrEmpty(x.CaminhoXml)).ToList();
            else if (status != -1)
                nfes = nfes.Where(x => x.Status.GetHashCode() == status).ToList();

            // The grid is reset before filling, so rows from the previous search do not remain.
            IniciarConfigGrid();
            PreencherGrid(nfes);
        }

        /// <summary>
        /// Asks the distribution service for each key (or NSU) and stores what it returns as the
        /// sync does.
        /// </summary>
        public async Task BaixarPorChavesENSUs(Empresa empresa, IEnumerable<ChaveNFe> chaves, IEnumerable<string> nsus)
        {
            // The Select calls are lazy, so each request is sent only when the loop reaches it.
            // Results are handled one by one, and an exception stops the remaining requests. The
            // key request passes the key as the fifth argument; the NSU request passes the NSU as
            // the fourth.
            ServicosNFe servicoNFe = new ServicosNFe(ObterConfiguracao(empresa), null);
            IniciarConfigGrid();
            var retornos = chaves.Select(x => servicoNFe.NfeDistDFeInteresse(empresa.UF.ToString(), empresa.Documento.Numero, "0", "0", x.Chave))
                .Concat(nsus.Select(x => servicoNFe.NfeDistDFeInteresse(empresa.UF.ToString(), empresa.Documento.Numero, "0", x)));

            foreach (var result in retornos)
            {
                // A reply without a lot is shown by its reason text; a reply with one is handed to
                // DestinarNfeCorretamente as a manual run.
                if (result.Retorno.loteDistDFeInt == null)
                    MensagemTelaWindowsForms.Alerta(result.Retorno.xMotivo);
                else
                    await DestinarNfeCorretamente(empresa, ETipoVerificacao.Manual, result.Retorno);
            }
        }

        /// <summary>
        /// The PDF is written next to the stored XML with the same name, then opened.
        /// </summary>
        private void GerarPDFDanfe(NfeResumida nfeResumida)
        {
            // Only the loaded Xml is checked; CaminhoXml must also be set, because the PDF path is
            // derived from it.
            if (nfeResumida.Xml == null)
            {
                MensagemTelaWindowsForms.Alerta("Xml não localizado:\n\n" + nfeResumida.ChaveNfe.Chave);
                return;
            }

            var nfeProc = DFe.Utils.FuncoesXml.XmlStringParaClasse<NFe.Classes.nfeProc>(nfeResumida.Xml.Xml);
            var configuracao = new ConfiguracaoDanfeNfe()
            {
                Logomarca = null,
                DocumentoCancelado = false,
                Desenvolvedor = "ZenrorenPrime",
                QuebrarLinhasObservacao = false
            };

            // Example: a...\nota.xml becomes a...\nota.pdf.
            var caminhoPdf = Path.Combine(Path.GetDirectoryName(nfeResumida.CaminhoXml), Path.GetFileNameWithoutExtension(nfeResumida.CaminhoXml) + ".pdf");

            // An existing PDF is deleted first so the export writes a new file.
            if (File.Exists(caminhoPdf))
                File.Delete(caminhoPdf);

            if (!Directory.Exists(Path.GetDirectoryName(caminhoPdf)))
                Directory.CreateDirectory(Path.GetDirectoryName(caminhoPdf));

            new DanfeFrNfe(nfeProc, configuracao, "").ExportarPdf(caminhoPdf);

            ArquivoVisualizar.Visualizar(caminhoPdf);
        }

        /// <summary>
        /// Exports every document with XML of the selected company between the earliest and latest
        /// emission dates of the selection, as the CT-e page does.
        /// </summary>
        public void ExportarXml(ICollection<NfeResumida> nfesSelecionadas, string pasta)
        {
            // Min and Max throw on an empty selection; BtnExportarXml_Click returns before calling
            // this with none ticked.
            var menorData = nfesSelecionadas.Select(x => x.DataHoraEmissao).Min();
            var maiorData = nfesSelecionadas.Select(x => x.DataHoraEmissao).Max();

            var nfesComXml = _nfeResumidaService.ObterPorEmpresaEPeriodoComXmls(ObterEmpresaSelecionada().Id, menorData.Date, maiorData.Date);

            // The export label is the period, formatted "dd.MM.yyyy_a_dd.MM.yyyy". The service
            // result is waited on through Result.
            XmlExportacao.ExportarXml(nfesComXml.Result, pasta, string.Format("{0:dd.MM.yyyy}_a_{1:dd.MM.yyyy}", menorData, maiorData));
        }

        /// <summary>
        /// Reloads the given documents into their rows after a manifestation or download.
        /// </summary>
        private async Task AtualizarLinhas(IEnumerable<NfeResumida> nfes)
        {
            // Rows are matched by Id. Matching rows are re-read from the service so status,
            // manifested-by, the XML link and the stored object all reflect the saved record.
            foreach (DataGridViewRow linha in dgv.Rows)
            {
                var nfe = (NfeResumida)linha.Cells[col_objeto.Index].Value;
                if (!nfes.Any(x => x.Id == nfe.Id))
                    continue;

                nfe = await _nfeResumidaService.ObterPorId(nfe.Id);
                linha.Cells[col_status_nfe.Index].Value = StatusNfeConversao.ObterDescricao(nfe.Status.GetHashCode());
                linha.Cells[col_eldevexManifestou.Index].Value = nfe.ManifestadaPor.ToString();
                linha.Cells[col_visualizar_xml.Index].Value = string.IsNullOrEmpty(nfe.CaminhoXml) ? "" : "Visualizar";
                linha.Cells[col_objeto.Index].Value = nfe;
            }
        }

        /// <summary>
        /// Toggles its own flag, as the CT-e page does.
        /// </summary>
        private void MarcarDesmarcarTodos()
        {
            // Because it flips its own flag instead of reading ckbTodos.Checked, the flag and the
            // checkbox stay in step only while every change goes through CkbTodos_CheckedChanged.
            todosMarcados = !todosMarcados;
            foreach (DataGridViewRow linha in dgv.Rows)
                linha.Cells[col_selecao.Index].Value = todosMarcados;
        }

        /// <summary>
        /// The ticked rows, or the current row when none is ticked.
        /// </summary>
        private ICollection<NfeResumida> ObterNfesMarcadasOuCorrente()
        {
            var nfes = ObterNfesSelecionadasDoGrid(false);
            return nfes.Count > 0 ? nfes : ObterNfesSelecionadasDoGrid(true);
        }

        #region eventos da view

        private async void BtnSincronizar_Click(object sender, EventArgs e)
        {
            await Iniciar(ETipoVerificacao.Manual);
        }

        private void BtnPesquisa_Click(object sender, EventArgs e)
        {
            Pesquisar();
        }

        private void BtnFilter_Click(object sender, EventArgs e)
        {
            // Flipped before ConfigurarMenuPesquisa, which reads it to choose the layout.
            _maisFiltros = !_maisFiltros;
            ConfigurarMenuPesquisa();
        }

        private void CmbEmpresa_SelectedValueChanged(object sender, EventArgs e)
        {
            // Any change of company reloads the default grid.
            PreencherGridPadrao();
        }

        private void CmbQtdPorPagina_SelectedIndexChanged(object sender, EventArgs e)
        {
            PreencherGridPadrao();
        }

        private void RdbEmpFiltro_CheckedChanged(object sender, EventArgs e)
        {
            // Every radio change requeries the company list for the new certificate filter.
            PreencherEmpresas();
        }

        private void CkbTodos_CheckedChanged(object sender, EventArgs e)
        {
            MarcarDesmarcarTodos();
        }

        private async void BtnDanfe_Click(object sender, EventArgs e)
        {
            // Each ticked document is re-read by Id before its PDF is built, as the XML view
            // handler does before using Xml. The PDFs are generated and opened one at a time.
            foreach (var nfe in ObterNfesSelecionadasDoGrid(false))
                GerarPDFDanfe(await _nfeResumidaService.ObterPorId(nfe.Id));
        }

        private async void Dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click uses the current row, not the ticked ones.
            var nfe = ObterNfesSelecionadasDoGrid(true).FirstOrDefault();
            if (nfe != null)
                GerarPDFDanfe(await _nfeResumidaService.ObterPorId(nfe.Id));
        }

        private void BtnExportarXml_Click(object sender, EventArgs e)
        {
            var nfesSelecionadas = ObterNfesSelecionadasDoGrid(false);

            if (nfesSelecionadas.Count() == 0)
            {
                MensagemTelaWindowsForms.Alerta("Nenhuma NF-e foi selecionada");
                return;
            }

            // Cancelling the dialog or picking a folder that does not exist ends without
            // exporting.
            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK || !Directory.Exists(folderBrowserDialog1.SelectedPath))
                return;

            ExportarXml(nfesSelecionadas, folderBrowserDialog1.SelectedPath);
        }

        private async void ExportarXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exports only the current row, re-read by Id, with an empty label.
            var nfe = ObterNfesSelecionadasDoGrid(true).FirstOrDefault();
            if (nfe == null || folderBrowserDialog1.ShowDialog() != DialogResult.OK)
                return;

            XmlExportacao.ExportarXml(new List<NfeResumida> { await _nfeResumidaService.ObterPorId(nfe.Id) }, folderBrowserDialog1.SelectedPath, "");
        }

        private async void BtnXmlPorChave_Click(object sender, EventArgs e)
        {
            var empresa = ObterEmpresaSelecionada();
            if (empresa == null)
                return;

            // Disposed at once, as the other dialogs that show message boxes (Mono's finalizer).
            using (var frmXmlPorChave = new FrmXmlPorChave(empresa))
            {
                frmXmlPorChave.ShowDialog(this);

                // Keys and NSUs are read after the dialog closes. When both lists are empty,
                // nothing is requested.
                if (frmXmlPorChave.ObterChaves().Count + frmXmlPorChave.ObterNSUs().Count > 0)
                    await BaixarPorChavesENSUs(empresa, frmXmlPorChave.ObterChaves(), frmXmlPorChave.ObterNSUs());
            }
        }

        /// <summary>
        /// One handler serves all four manifestation items, which it tells apart by sender. Any
        /// sender other than the first three sends operação não realizada.
        /// </summary>
        private async void ManifestacaoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var empresa = ObterEmpresaSelecionada();
            if (empresa == null)
                return;

            var nfes = ObterNfesMarcadasOuCorrente();
            if (sender == ciênciaDaEmissãoToolStripMenuItem)
                await EnviarManifestacaoDeCiencia(empresa, nfes, ETipoVerificacao.Manual);
            else if (sender == confirmaçãoDaEmissãoToolStripMenuItem)
                await EnviarManifestacaoDeConfirmacao(empresa, nfes, ETipoVerificacao.Manual);
            else if (sender == desconhecimentoDaOperaçãoToolStripMenuItem)
                await EnviarManifestacao(empresa, nfes, NFeTipoEvento.TeMdDesconhecimentoDaOperacao);
            else
                await EnviarManifestacao(empresa, nfes, NFeTipoEvento.TeMdOperacaoNaoRealizada);

            // The rows are refreshed after the send, even when it ended early or showed an error.
            await AtualizarLinhas(nfes);
        }

        private async void BaixaXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var empresa = ObterEmpresaSelecionada();
            if (empresa == null)
                return;

            var nfes = ObterNfesMarcadasOuCorrente();
            // Downloads run one after another, each awaited before the next.
            foreach (var nfe in nfes)
                await FazerDownloadXml(empresa, nfe, ETipoVerificacao.Manual);

            await AtualizarLinhas(nfes);
        }

        private async void Dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header row and is ignored.
            if (e.RowIndex < 0)
                return;

            var nfeResumida = (NfeResumida)dgv.Rows[e.RowIndex].Cells[col_objeto.Index].Value;

            // The XML and events columns re-read the record by Id before showing its XML or
            // listing its events.
            if (e.ColumnIndex == col_visualizar_xml.Index)
            {
                nfeResumida = await _nfeResumidaService.ObterPorId(nfeResumida.Id);

                if (nfeResumida.Xml != null)
                    new FrmVisualizarXml(nfeResumida.Xml.Xml, nfeResumida.ChaveNfe.Chave).ShowDialog(this);
                else
                    MensagemTelaWindowsForms.Informacao("Não existe xml vinculado a este documento");
            }
            else if (e.ColumnIndex == col_eventos.Index)
            {
                nfeResumida = await _nfeResumidaService.ObterPorId(nfeResumida.Id);
                MensagemTelaWindowsForms.Informacao(nfeResumida.Eventos.Count == 0 ? "Nenhum evento registrado" :
                    string.Join("\n", nfeResumida.Eventos.Select(x => $"{x.DataHoraRegistroEvento:dd/MM/yyyy HH:mm} {x.TipoEvento} {x.Descricao} {x.NumeroProtocolo}")));
            }
            else if (e.ColumnIndex == col_etiqueta.Index)
            {
                // Closing the selector without a choice leaves etiquetaDfe null and changes
                // nothing.
                var frmEtiquetaDfeSelecionar = new FrmEtiquetaDfeSelecionar();
                frmEtiquetaDfeSelecionar.ShowDialog(this);

                if (frmEtiquetaDfeSelecionar.etiquetaDfe == null)
                    return;

                // The choice is saved first; the cell is then marked and painted with the label's
                // background and text colours.
                nfeResumida.DefinirEtiqueta(frmEtiquetaDfeSelecionar.etiquetaDfe.Id);
                await _nfeResumidaService.DefinirEtiquetaDfe(nfeResumida);

                dgv.Rows[e.RowIndex].Cells[col_etiqueta.Index].Value = true;
                dgv.Rows[e.RowIndex].Cells[col_etiqueta.Index].Style.BackColor = ColorConvert.ConvertStringToColor(frmEtiquetaDfeSelecionar.etiquetaDfe.CorFundo);
                dgv.Rows[e.RowIndex].Cells[col_etiqueta.Index].Style.ForeColor = ColorConvert.ConvertStringToColor(frmEtiquetaDfeSelecionar.etiquetaDfe.CorLetra);
            }
        }

        #endregion
    }
}
