/*
 * Pulls a company's received NF-e documents from the national distribution service, keeps local
 * summary records of them, and shows them in the form's grid. Sincronizar pages through the
 * service by NSU and hands each batch to DestinarNfeCorretamente. That method saves full nfeProc
 * files under paths from MontarCaminhoParaSalvarXml, creates or updates NfeResumida records from
 * nfeProc and resNFe entries, and applies event entries to records already stored. The
 * recipient-event senders post acknowledgement or confirmation per access key and store the
 * returned events. In manual runs results and errors reach the user through message boxes; in
 * automatic runs some errors become system notifications instead.
 */
using Zenroren.Contabil.Integracao.Forms.Shared;
using Zenroren.Contabil.Integracao.Forms.Shared.ExtNfeProc;
using Zenroren.MDFe.Domain.Conversoes;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Forms.ApplicationsObjects;
using Zenroren.MDFe.Forms.DataObjects;
using NFe.Classes.Servicos.DistribuicaoDFe;
using NFe.Classes.Servicos.Evento;
using NFe.Classes.Servicos.Tipos;
using NFe.Servicos;
using NFe.Servicos.Retorno;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Path = System.IO.Path;

namespace Zenroren.MDFe.Forms
{
    public partial class FrmManifestacaoNfe
    {
        /// <summary>
        /// Does nothing unless the company's configuration enables automatic acknowledgement. It
        /// works in two steps, in this order. First it downloads XML for stored records without XML
        /// whose status is CienciaOk or ConfirmacaoOk. Then it sends acknowledgement for the
        /// records returned for the verified status. Because both lists are read before anything is
        /// sent, a record acknowledged in this call gets its XML only in a later call.
        /// </summary>
        public async Task ManifestarCienciaEDownloadAutomaticamente(Empresa empresa)
        {
            if (empresa.Configuracao.ManifestaCienciaAutomaticamente)
            {
                // The filter keeps only records that already carry acknowledgement or
                // confirmation; records in any other status are left for the acknowledgement step
                // or for the user.
                IEnumerable<NfeResumida> nfes = (await _nfeResumidaService
                    .ObterPorEmpresaESemXml(empresa.Id))
                    .Where(x => x.Status == EStatusNfe.CienciaOk || x.Status == EStatusNfe.ConfirmacaoOk);

                if (nfes.Count() > 0)
                {
                    foreach (var nfe in nfes)
                    {
                        // Each download runs on a pool thread and is awaited before the next
                        // starts, so downloads happen one at a time. FazerDownloadXml catches its
                        // own errors, so one failed key does not stop the others.
                        await Task.Run(() =>
                        {
                            return FazerDownloadXml(empresa, nfe, ETipoVerificacao.Automatico);
                        });
                    }
                }

                IEnumerable<NfeResumida> nfesVerificadas = await _nfeResumidaService
                    .ObterPorEmpresaEStatusNfeVerificada(empresa.Id);

                if (nfesVerificadas.Count() > 0)
                {
                    // Errors here are handled inside EnviarManifestacaoDeCiencia, which records
                    // them as notifications because the mode passed is automatic.
                    await EnviarManifestacaoDeCiencia(empresa, nfesVerificadas.ToList(), ETipoVerificacao.Automatico);
                }
            }
        }

        public async Task Sincronizar(Empresa empresa, ETipoVerificacao tipoVerificacao)
        {
            // The button stays disabled until the finally block, so a second sync cannot start
            // while this one is running.
            BtnSincronizar.Enabled = false;
            var descricaoInicial = BtnSincronizar.Text;
            ptbSinc.Visible = true;
            BtnSincronizar.Text = "Sincronizando ...";

            bool sincronizar = false;
            int contador = 0;
            // Upper bound on the number of requests in one run. The loop also ends by itself once
            // the returned ultNSU reaches maxNSU, or when the service sends no batch.
            int comparacaoContador = 1000;
            IniciarConfigGrid();
            bool sincronizouComSucesso = false;
            try
            {
                // The stored record, not the page's copy: that may hold the other document type's
                // NSU from before its last sync, and Alterar saves both.
                empresa = await _empresaService.ObterPorId(empresa.Id);
                while (!sincronizar)
                {
                    // Lets the form repaint and update the progress bar between requests, since
                    // the loop runs on the UI thread.
                    Application.DoEvents();
                    contador++;

                    // Read on every pass, because the previous pass stored the batch's ultNSU in
                    // this same object.
                    long ultNSU = empresa.Configuracao.UltimoNsuNfe;

                    // Zero is sent as "0"; any other NSU is zero-padded to 15 digits. For example,
                    // 1234 becomes "000000000001234".
                    var ultimoNSUTxt = ultNSU == 0 ? "0" : ultNSU.ToString().PadLeft(15, '0');

                    ServicosNFe servicoNFe = new ServicosNFe(ObterConfiguracao(empresa), null);

                    RetornoNfeDistDFeInt result = await Task.Run(() =>
                    {
                        // The NSU and key arguments are "0" and empty, so the query walks forward
                        // from the last NSU rather than asking for one NSU or one key.
                        return servicoNFe.NfeDistDFeInteresse(empresa.UF.ToString(), empresa.Documento.Numero, ultimoNSUTxt, "0", "");
                    });
                    if (result.Retorno.ultNSU > result.Retorno.maxNSU)
                    {
                        comparacaoContador = 6;
                    }
                    // An empty batch usually carries a reason in xMotivo, which only a manual run
                    // shows.
                    if (tipoVerificacao == ETipoVerificacao.Manual && result.Retorno.loteDistDFeInt == null)
                    {
                        MensagemTelaWindowsForms.Alerta(result.Retorno.xMotivo);
                    }
                    if (result.Retorno.loteDistDFeInt == null)
                    {
                        // Leaving by break still records the verification and, in a manual run,
                        // still shows the success message after the xMotivo alert.
                        break;
                    }
                    if (contador == 1)
                    {
                        // The bar is sized once, to maxNSU from the first reply. Later NSU values
                        // outside that range would throw when assigned, which is why
                        // DestinarNfeCorretamente wraps that assignment.
                        IniciarProgressProcesso((int)result.Retorno.maxNSU);
                    }
                    // The batch is processed before the NSU is advanced and saved. If processing
                    // throws, the stored NSU stays where it was, and the next sync asks for the
                    // same documents again.
                    await DestinarNfeCorretamente(empresa, tipoVerificacao, result.Retorno);
                    empresa.Configuracao.AtualizarUltimoNsuNfe(result.Retorno.ultNSU);
                    await _empresaService.Alterar(empresa);
                    // Example: with ultNSU 50 and maxNSU 120 the loop continues; when a later
                    // reply returns ultNSU 120, the loop stops.
                    sincronizar = result.Retorno.ultNSU >= result.Retorno.maxNSU || contador == comparacaoContador;
                    // Refreshes the main form's information after each pass, so partial progress
                    // is visible even if a later pass fails.
                    _formMain.VisualizarInfo();
                }

                // A verification is recorded only after the loop ends without an exception, for the
                // NF-e model.
                _verificacaoWebServiceService.Adicionar(VerificacaoWebService.Factory.Create(
                    empresa.Id, empresa.Configuracao.TipoAmbiente, tipoVerificacao, (int)EModeloDocumento.NFe
                ));
                // Set only when the loop and the verification record both complete; the finally
                // block uses it to decide on the success message.
                sincronizouComSucesso = true;
            }
            catch (Exception ex)
            {
                mostrarEmpresa = true;
                if (mostrarEmpresa)
                {
                    MensagemTelaWindowsForms.Erro($"{empresa}\n{ex.Message}");
                }

                // In a manual run the user sees two error boxes: first the one with the company,
                // then the bare message. An automatic run shows the first box and also stores a
                // notification.
                if (tipoVerificacao == ETipoVerificacao.Manual)
                {
                    MensagemTelaWindowsForms.Erro(ex.Message);
                }
                else
                {
                    await _notificacaoSistemaService.Adicionar(NotificacaoSistema.Factory.Create(
                        ENotificacaoSistemaTipo.Erro,
                        empresa.Id,
                        "Não foi possível sincronizar automáticamente",
                        $"{empresa}, ocorreu um problema ao tentar sincronizar erro: {ex.Message}")
                    );
                }
            }
            finally
            {
                // Runs on success and failure alike, so the button, the sync indicator and the
                // progress bar always return to their idle state.
                BtnSincronizar.Text = descricaoInicial;
                BtnSincronizar.Enabled = true;
                ptbSinc.Visible = false;
                FinalizarProgressProcesso();
                // The success message appears only in manual runs that reached the end of the try
                // block.
                if (tipoVerificacao == ETipoVerificacao.Manual & sincronizouComSucesso)
                {
                    MensagemTelaWindowsForms.Informacao("Sincronizado com sucesso!");
                }
            }
        }

        /// <summary>
        /// Handles one batch entry by entry, in one of three ways: a full nfeProc, a resNFe
        /// summary, or an event. The records it touches are collected and added to the grid only in
        /// manual runs. Because Sincronizar clears the grid once before its loop, rows from every
        /// pass build up in the grid.
        /// </summary>
        public async Task DestinarNfeCorretamente(Empresa empresa, ETipoVerificacao tipoVerificacao, retDistDFeInt retorno)
        {
            // Holds at most one entry per access key; for a full nfeProc, a later record replaces
            // the earlier one with the same key.
            Collection<NfeResumida> nfeResumidasAddNoGrid = new Collection<NfeResumida>();

            foreach (NFe.Classes.Servicos.DistribuicaoDFe.loteDistDFeInt dfe in retorno.loteDistDFeInt)
            {
                Application.DoEvents();
                // Failures such as an NSU beyond the bar's Maximum are ignored, so a progress
                // update never stops the batch.
                try{ progressProcesso.Value = (int)dfe.NSU; }catch{}

                //especificação: 1. Grupo de Informações do NFeProc–para cada NF-e emitida para o destinatário
                if (dfe.NfeProc != null)
                {
                    bool eHTagAutXml = false;
                    bool eHTagTransp = false;

                    // When the recipient is not the company, the document is kept only if the
                    // company appears in autXML or as carrier, and each check runs only when its
                    // configuration option is on. Example: the company is listed in autXML but
                    // BaixarXmlComAutorizacaoAutXML is off, and it is not the carrier, so the
                    // entry is skipped with no file and no record.
                    if (dfe.NfeProc.NFe.infNFe.dest.CNPJ != empresa.Documento.Numero &&
                        dfe.NfeProc.NFe.infNFe.dest.CPF != empresa.Documento.Numero)
                    {
                        if (empresa.Configuracao.BaixarXmlComAutorizacaoAutXML)
                        {
                            eHTagAutXml = EhAutorizacaoXml(empresa, dfe);
                        }
                        if (empresa.Configuracao.BaixarXmlComAutorizacaoTransp)
                        {
                            eHTagTransp = EhAutorizacaoTransporta(empresa, dfe);
                        }
                        if (!eHTagAutXml && !eHTagTransp) continue;
                    }

                    // The file is written before any database step, so it stays on disk even if
                    // the later lookup or save fails.
                    string caminhoArquivoDestino = MontarCaminhoParaSalvarXml(empresa, dfe);
                    ExtNfeProc.SalvarArquivoXml(dfe.NfeProc, caminhoArquivoDestino);

                    // A stored record for the same key and company is updated; when none exists, a
                    // new record is created from the full XML.
                    NfeResumida? nfe = await _nfeResumidaService.ObterPorChaveEmpresaId(dfe.NfeProc.protNFe.infProt.chNFe, empresa.Id);

                    if (nfe != null)
                    {
                        // The lookup above already read protNFe, so this holds for each existing
                        // record that reaches here, and each one is marked as manifested by a
                        // third party.
                        if(dfe?.NfeProc?.protNFe != null)
                        {
                            nfe.FoiManifestadoPorTerceiro();
                        }
                        // Only Verificada moves to Localizado; every other status is kept.
                        if (nfe.Status == EStatusNfe.Verificada)
                            nfe.AlterarStatusNFe(EStatusNfe.Localizado);
                        nfe.DefinirXml(ExtNfeProc.ObterXmlString(dfe.NfeProc));
                        nfe.DefinirCaminhoXml(caminhoArquivoDestino);
                        await _nfeResumidaService.Alterar(nfe);
                        // Replacing the entry keeps a single grid row per key that shows the
                        // record's latest state.
                        if (nfeResumidasAddNoGrid.Any(x => x.ChaveNfe.Chave == nfe.ChaveNfe.Chave))
                        {
                            var nfeParaRemove = nfeResumidasAddNoGrid.FirstOrDefault(x => x.ChaveNfe.Chave == nfe.ChaveNfe.Chave);
                            nfeResumidasAddNoGrid.Remove(nfeParaRemove);
                            nfeResumidasAddNoGrid.Add(nfe);
                        }
                        else
                        {
                            nfeResumidasAddNoGrid.Add(nfe);
                        }
                    }
                    else
                    {
                        // The converter sets the new record to situation Autorizado and status
                        // Localizado.
                        nfe = ConverterParaNfeResumidaComManifestacao(dfe, eHTagAutXml, eHTagTransp, empresa.Id);
                        nfe.DefinirXml(ExtNfeProc.ObterXmlString(dfe.NfeProc));
                        nfe.DefinirCaminhoXml(caminhoArquivoDestino);
                        nfe = await _nfeResumidaService.Adicionar(nfe);
                        nfeResumidasAddNoGrid.Add(nfe);
                    }

                    // Both flags stay false exactly when the company is the recipient, so only
                    // those documents go to accounting integration; autXML and carrier documents
                    // do not.
                    if (!eHTagAutXml && !eHTagTransp)
                    {
                        IntegrarEscritaFiscal(empresa, dfe);
                    }
                }
                //quando solicitado   "2. Grupo de Informações do resNFe – para cada NF-e emitida para um CNPJ do cliente ou CPF do cliente"
                else if (dfe.ResNFe is not null)
                {
                    // The environment is passed as the enum's numeric value, which GetHashCode
                    // returns for an int-based enum.
                    NfeResumida? nfe = ConverterParaNfeResumidaSemManifestacao(dfe, empresa.Id, empresa.Configuracao.TipoAmbiente.GetHashCode());
                    await _nfeResumidaService.Adicionar(nfe);
                    // Prevents a second grid row when the same key already came earlier in this
                    // batch.
                    if (!nfeResumidasAddNoGrid.Any(x => x.ChaveNfe.Chave == nfe.ChaveNfe.Chave))
                    {
                        nfeResumidasAddNoGrid.Add(nfe);
                    }
                }
                else //que seriam os eventos
                {
                    if (dfe.ProcEventoNFe != null)
                    {
                        var nfeDoEvento = await _nfeResumidaService.ObterPorChaveEmpresaId(dfe.ProcEventoNFe.retEvento.infEvento.chNFe, empresa.Id);
                        if (nfeDoEvento == null)
                            continue;
                        NfeResumidaEvento evento = NfeResumidaEvento.Factory.Create(nfeDoEvento.Id, (long)dfe.ProcEventoNFe.retEvento.infEvento.tpEvento, dfe.ProcEventoNFe.retEvento.infEvento.xEvento, dfe.ProcEventoNFe.retEvento.infEvento.dhRegEvento.DateTime, dfe.ProcEventoNFe.retEvento.infEvento.nProt, dfe.ProcEventoNFe.retEvento.infEvento.cStat, "");
                        // Goes through the text of tpEvento; if the parse fails, the enum's
                        // default value matches no case.
                        Enum.TryParse(dfe.ProcEventoNFe.retEvento.infEvento.tpEvento.ToString(), out NFeTipoEvento tipoEvento);

                        // Event types not listed here fall through the switch: the event object is
                        // built but not saved, and the record is not changed.
                        switch (tipoEvento)
                        {
                            case NFeTipoEvento.TeMdCienciaDaOperacao:
                                await _nfeResumidaService.EventoCienciaDaOperacao(nfeDoEvento, evento);
                                break;
                            case NFeTipoEvento.TeMdConfirmacaoDaOperacao:
                                await _nfeResumidaService.EventoConfirmacaoDaOperacao(nfeDoEvento, evento);
                                break;
                            case NFeTipoEvento.TeMdDesconhecimentoDaOperacao:
                                await _nfeResumidaService.EventoDesconhecimentoDaOperacao(nfeDoEvento, evento);
                                break;
                            case NFeTipoEvento.TeMdOperacaoNaoRealizada:
                                await _nfeResumidaService.EventoOperacaoNaoRealizada(nfeDoEvento, evento);
                                break;
                            case NFeTipoEvento.TeNfeCartaCorrecao:
                                await _nfeResumidaService.EventoCartaCorrecao(nfeDoEvento, evento);
                                break;
                            case NFeTipoEvento.TeNfeCancelamento:
                                await _nfeResumidaService.EventoCancelamento(nfeDoEvento, evento);
                                break;
                            case NFeTipoEvento.TeNfeCancelamentoSubstituicao:
                                await _nfeResumidaService.EventoCancelamentoSubstituicao(nfeDoEvento, evento);
                                break;
                            case NFeTipoEvento.TeNfceEpec:
                                await _nfeResumidaService.EventoNfceEpec(nfeDoEvento, evento);
                                break;
                        }
                    }
                    else if (dfe.ResEvento != null)
                    {
                        var nfeDoEvento = await _nfeResumidaService.ObterPorChaveEmpresaId(dfe.ResEvento.chNFe, empresa.Id);
                        if (nfeDoEvento != null)
                        {
                            // A tpEvento that is not numeric becomes 0. A summary event of any
                            // type is stored through OutrosEventos, with cStat given as 0.
                            int.TryParse(dfe.ResEvento.tpEvento, out int tipoEvento);
                            NfeResumidaEvento evento = NfeResumidaEvento.Factory.Create(nfeDoEvento.Id, tipoEvento, dfe.ResEvento.xEvento, dfe.ResEvento.dhEvento.DateTime, dfe.ResEvento.nProt.ToString(), 0, "");
                            await _nfeResumidaService.OutrosEventos(nfeDoEvento, evento);
                        }
                    }
                }
            }

            // Automatic runs leave the grid untouched even when records changed.
            if (nfeResumidasAddNoGrid.Count() > 0 && tipoVerificacao == ETipoVerificacao.Manual)
            {
                PreencherGrid(nfeResumidasAddNoGrid);
            }
        }
        /// <summary>
        /// Returns at once unless the company's accounting integration is active. Otherwise it
        /// builds a summary from the full XML only to supply fields; that summary is not saved
        /// here. The status sent is always CienciaOk, whatever the stored record's status is.
        /// </summary>
        public void IntegrarEscritaFiscal(Empresa empresa, NFe.Classes.Servicos.DistribuicaoDFe.loteDistDFeInt LoteDistDFeInt)
        {
            if (!empresa.IntegracaoContabil.IntegracaoContabilAtiva)
                return;

            NfeBuscaManifestoIntegracaoService service = new NfeBuscaManifestoIntegracaoService();
            
            // tpNF (0 entry, 1 exit) is mapped to ETipoOperacaoNfe through its number. If no value
            // matches, the enum's default value is used.
            Enum.TryParse(((int)LoteDistDFeInt.NfeProc.NFe.infNFe.ide.tpNF).ToString(), out ETipoOperacaoNfe tipoOperacaoNfe);

            // These are recomputed from the XML and ignore the configuration options that
            // DestinarNfeCorretamente checks.
            var xmlAutorizado = EhAutorizacaoXml(empresa, LoteDistDFeInt);
            var transportadora = EhAutorizacaoTransporta(empresa, LoteDistDFeInt);

            NfeResumida nfe = ConverterParaNfeResumidaComManifestacao(LoteDistDFeInt, xmlAutorizado, transportadora, empresa.Id);

            service.Integrar(
                empresa.IntegracaoContabil.ContabilEmpresaId,
                nfe.ChaveNfe,
                nfe.Situacao,
                EStatusNfe.CienciaOk,
                tipoOperacaoNfe,
                nfe.ChaveNfe.Documento,
                nfe.Emitente.Nome,
                nfe.Emitente.IE,
                nfe.Valor,
                nfe.DataHoraEmissao,
                LoteDistDFeInt?.NfeProc.protNFe.infProt.xMotivo,
                ExtNfeProc.ObterXmlString(LoteDistDFeInt.NfeProc),
                nfe.NSU.ToString(),
                nfe.Destinatario.Documento,
                nfe.Destinatario.Nome
            );
        }
        /// <summary>
        /// Layout: root, then "Destinatario " plus a document number, then the year (yyyy), the
        /// month (MM) from the emission date, the model's text, and "&lt;key&gt;-procNFe.xml". The
        /// emitter's document is its CNPJ, or its CPF when the CNPJ is empty.
        /// </summary>
        public string MontarCaminhoParaSalvarXml(Empresa empresa, NFe.Classes.Servicos.DistribuicaoDFe.loteDistDFeInt dfe)
        {
            string nomeArquivo = dfe.NfeProc.protNFe.infProt.chNFe + "-procNFe.xml";
            string ano = dfe.NfeProc.NFe.infNFe.ide.dhEmi.ToString("yyyy");
            string mes = dfe.NfeProc.NFe.infNFe.ide.dhEmi.ToString("MM");

            // Checks autXML membership directly, without the configuration options, so a file can
            // go to the autXML layout even when the company is also the recipient.
            bool eAutorizacaoXml =EhAutorizacaoXml(empresa, dfe);

            string caminhoArquivoDestino;
            if (eAutorizacaoXml)
            {
                // If a folder named after the emitter's document already exists under the root,
                // the file goes there, with no company folder.
                if (Directory.Exists(Path.Combine(_configuracaoGeral.CaminhoSalvarXml, "Destinatario " + (String.IsNullOrEmpty(dfe.NfeProc.NFe.infNFe.emit.CNPJ) ? dfe.NfeProc.NFe.infNFe.emit.CPF : dfe.NfeProc.NFe.infNFe.emit.CNPJ))))
                {
                    caminhoArquivoDestino = Path.Combine(_configuracaoGeral.CaminhoSalvarXml,
                       "Destinatario " + (String.IsNullOrEmpty(dfe.NfeProc.NFe.infNFe.emit.CNPJ) ? dfe.NfeProc.NFe.infNFe.emit.CPF : dfe.NfeProc.NFe.infNFe.emit.CNPJ),
                       ano,
                       mes,
                       dfe.NfeProc.NFe.infNFe.ide.mod.ToString(),
                       nomeArquivo);
                }
                else
                {
                    // Inside this branch the conditional always yields the "Emitente" folder, so
                    // the path is root, the company's folder, the emitter's folder, then year,
                    // month and model.
                    caminhoArquivoDestino = Path.Combine(_configuracaoGeral.CaminhoSalvarXml,
                    "Destinatario " + empresa.Documento.Numero,
                    eAutorizacaoXml ? "Emitente " + (String.IsNullOrEmpty(dfe.NfeProc.NFe.infNFe.emit.CNPJ) ? dfe.NfeProc.NFe.infNFe.emit.CPF : dfe.NfeProc.NFe.infNFe.emit.CNPJ) : "",
                       ano,
                       mes,
                       dfe.NfeProc.NFe.infNFe.ide.mod.ToString(),
                       nomeArquivo);
                }

            }
            else
            {
                caminhoArquivoDestino = Path.Combine(_configuracaoGeral.CaminhoSalvarXml,
                    "Destinatario " + empresa.Documento.Numero,
                       ano,
                       mes,
                       dfe.NfeProc.NFe.infNFe.ide.mod.ToString(),
                       nomeArquivo);
            }

            // CreateDirectory creates every missing level of the path, so a new year or month
            // needs no separate step.
            if (!Directory.Exists(Path.GetDirectoryName(caminhoArquivoDestino)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(caminhoArquivoDestino));
            }
            return caminhoArquivoDestino;
        }
        public bool EhAutorizacaoXml(Empresa empresa, NFe.Classes.Servicos.DistribuicaoDFe.loteDistDFeInt dfe)
        {
            // True when any autXML entry's CNPJ or CPF equals the company document; an empty list
            // gives false.
            return dfe.NfeProc.NFe.infNFe.autXML.Any(x => x.CNPJ == empresa.Documento.Numero || x.CPF == empresa.Documento.Numero);
        }
        public bool EhAutorizacaoTransporta(Empresa empresa, NFe.Classes.Servicos.DistribuicaoDFe.loteDistDFeInt dfe)
        {
            // True when the carrier's CNPJ or CPF equals the company document; an NF-e may name no
            // carrier.
            return (dfe.NfeProc.NFe.infNFe.transp?.transporta?.CNPJ == empresa.Documento.Numero) ||
                   (dfe.NfeProc.NFe.infNFe.transp?.transporta?.CPF == empresa.Documento.Numero);
        }

        public bool VerificarSeTemInternet(bool mostrarMensagem = true)
        {
            // Callers pass false in automatic runs, so the check fails silently there.
            if (!Internet.EstaConectadoWeb())
            {
                if (mostrarMensagem)
                {
                    MensagemTelaWindowsForms.Alerta("Ops! Parece que está sem internet");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends one acknowledgement request per key, with lot id 1 and sequence 1, and pauses 300
        /// ms between keys. The collection passed in is returned, with its items changed in place;
        /// it is returned unchanged when there is no connection. An exception ends the loop, so
        /// keys after the failing one are not sent. The error is then shown in a manual run or
        /// stored as a notification in an automatic run.
        /// </summary>
        public async Task<ICollection<NfeResumida>> EnviarManifestacaoDeCiencia(Empresa empresa, ICollection<NfeResumida> nfes, ETipoVerificacao tipoVerificacao = ETipoVerificacao.Automatico)
        {
            try
            {
                if (!VerificarSeTemInternet(tipoVerificacao == ETipoVerificacao.Manual))
                {
                    return nfes;
                }

                ServicosNFe servicoNFe = new ServicosNFe(ObterConfiguracao(empresa), null);
                // The keys are copied to an array before any request is sent.
                foreach (string chave in nfes.Select(x => x.ChaveNfe.Chave).ToArray())
                {
                    foreach (retEvento retEvento in servicoNFe.RecepcaoEventoManifestacaoDestinatario(1, 1, chave, NFeTipoEvento.TeMdCienciaDaOperacao, empresa.Documento.Numero, null, null).Retorno.retEvento)
                    {
                        // Each returned event is matched back to its record by the key echoed in
                        // infEvento.chNFe.
                        NfeResumida nfeComChave = nfes.FirstOrDefault(x=>x.ChaveNfe.Chave == retEvento.infEvento.chNFe);
                        // Records with Id 0 get no status change and no stored event.
                        if (nfeComChave.Id != 0)
                        {
                            NfeResumidaEvento evento = NfeResumidaEvento.Factory.Create(nfeComChave.Id, ((int)NFeTipoEvento.TeMdCienciaDaOperacao), retEvento.infEvento.xEvento, retEvento.infEvento.dhRegEvento.DateTime, retEvento.infEvento.nProt, retEvento.infEvento.cStat, "");
                            // The status becomes CienciaOk for every returned event, whatever its
                            // cStat value is.
                            nfeComChave.AlterarStatusNFe(EStatusNfe.CienciaOk);
                            nfeComChave.FoiManifestadoPeloEldeVex();
                            await _nfeResumidaService.EventoCienciaDaOperacao(nfeComChave, evento);
                        }
                    }

                    // The pause blocks the calling thread between consecutive keys.
                    Thread.Sleep(300);
                }
            }
            catch (Exception ex)
            {
                if (tipoVerificacao == ETipoVerificacao.Manual)
                {
                    MensagemTelaWindowsForms.Alerta(ex.Message);
                }
                else
                {
                    await _notificacaoSistemaService.Adicionar(
                        NotificacaoSistema.Factory.Create(
                            ENotificacaoSistemaTipo.Erro,
                            empresa.Id,
                            "Não foi possível Manifestar Ciência automáticamente",
                            $"{empresa}, ocorreu um problema ao tentar Manifestar Ciência erro: {ex.Message}") 
                           );
                }
                return nfes;
            }

            return nfes;
        }
        /// <summary>
        /// Works like EnviarManifestacaoDeCiencia but sends confirmation and sets ConfirmacaoOk.
        /// One difference: errors in automatic mode are swallowed with no notification, and only a
        /// manual run shows them.
        /// </summary>
        public async Task<ICollection<NfeResumida>> EnviarManifestacaoDeConfirmacao(Empresa empresa, ICollection<NfeResumida> nfes, ETipoVerificacao tipoVerificacao = ETipoVerificacao.Automatico)
        {
            try
            {
                if (!VerificarSeTemInternet(tipoVerificacao == ETipoVerificacao.Manual))
                {
                    return nfes;
                }

                ServicosNFe servicoNFe = new ServicosNFe(ObterConfiguracao(empresa), null);
                foreach (string chave in nfes.Select(x=>x.ChaveNfe.Chave).ToArray())
                {
                    foreach (retEvento retEvento in servicoNFe.RecepcaoEventoManifestacaoDestinatario(1, 1, chave, NFeTipoEvento.TeMdConfirmacaoDaOperacao, empresa.Documento.Numero, null, null).Retorno.retEvento)
                    {
                        NfeResumida nfeComChave = nfes.FirstOrDefault(x => x.ChaveNfe.Chave == retEvento.infEvento.chNFe);
                        if (nfeComChave.Id != 0)
                        {
                            NfeResumidaEvento evento = NfeResumidaEvento.Factory.Create(nfeComChave.Id, ((int)NFeTipoEvento.TeMdConfirmacaoDaOperacao), retEvento.infEvento.xEvento, retEvento.infEvento.dhRegEvento.DateTime, retEvento.infEvento.nProt, retEvento.infEvento.cStat, "");
                            nfeComChave.AlterarStatusNFe(EStatusNfe.ConfirmacaoOk);
                            nfeComChave.FoiManifestadoPeloEldeVex();
                            await _nfeResumidaService.EventoConfirmacaoDaOperacao(nfeComChave, evento);
                        }
                    }

                    Thread.Sleep(300);
                }
            }
            catch (Exception ex)
            {
                if (tipoVerificacao == ETipoVerificacao.Manual)
                {
                    MensagemTelaWindowsForms.Erro(ex.Message);
                }
                return nfes;
            }

            return nfes;
        }

        /// <summary>
        /// Shows the last page of the company's invoices, as many per page as the page-size combo
        /// says (50 by default), as the CT-e page does.
        /// </summary>
        public async void PreencherGridPadrao()
        {
            dgv.Rows.Clear();

            if (cmbEmpresa.DataSource == null)
                return;

            var empresa = ObterEmpresaSelecionada();

            // Text in the combo that is not numeric falls back to 50 per page.
            var qtdePorPagina = int.TryParse(cmbQtdPorPagina.Text, out var qtde) ? qtde : 50;
            var count = await _nfeResumidaService.QtdeNfePorEmpresa(empresa.Id);
            // Integer division. Example: 120 records at 50 per page gives page 2, and 100 records
            // also gives page 2.
            var page = (int)(count / qtdePorPagina);
            var grids = await _nfeResumidaService.ObterPorPaginacao(empresa.Id, page, qtdePorPagina);

            IniciarConfigGrid();
            PreencherGrid(grids.ToList());
        }

        /// <summary>
        /// Clears the rows and leaves the grid editable. PreencherGrid only appends rows, so this
        /// is the reset step that runs before a fresh fill.
        /// </summary>
        public void IniciarConfigGrid()
        {
            dgv.Rows.Clear();
            dgv.ReadOnly = false;
        }

        /// <summary>
        /// Resets Value before the new Maximum is set, so that assigning the Maximum cannot
        /// conflict with a leftover Value.
        /// </summary>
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

        /// <summary>
        /// Values follow the designer's column order, ending in col_objeto, which holds the
        /// NfeResumida.
        /// </summary>
        public void PreencherGrid(IEnumerable<NfeResumida> nfeResumidas)
        {
            foreach (var nf in nfeResumidas)
            {
                var linha = dgv.Rows.Add(false,
                             false,
                             nf.Situacao.ToString(),
                             StatusNfeConversao.ObterDescricao(nf.Status.GetHashCode()),
                             nf.ManifestadaPor.ToString(),
                             nf.Emitente.Nome,
                             (nf.Empresa == null ? ObterEmpresaSelecionada() : nf.Empresa).Documento.NumeroFormatado,
                             nf.EhAutXml,
                             nf.EtiquetaDfe != null,
                             nf.ChaveNfe.Numero,
                             nf.DataHoraEmissao,
                             nf.Valor,
                             nf.NSU,
                             nf.ChaveNfe.Chave,
                             "",
                             string.IsNullOrEmpty(nf.CaminhoXml) ? "" : "Visualizar",
                             nf);

                // Tag colours are read from the stored strings; records without a tag keep the
                // default cell style.
                if (nf.EtiquetaDfe != null)
                {
                    dgv.Rows[linha].Cells[col_etiqueta.Index].Style.BackColor = ColorConvert.ConvertStringToColor(nf.EtiquetaDfe.CorFundo);
                    dgv.Rows[linha].Cells[col_etiqueta.Index].Style.ForeColor = ColorConvert.ConvertStringToColor(nf.EtiquetaDfe.CorLetra);
                }
            }

            // RowCount counts every row in the grid, including rows added earlier and not only
            // this call's.
            lblQtdRegistros.Text = $"{dgv.RowCount} registro(s)";
        }

        /// <summary>
        /// Asks the distribution service for the key's nfeProc, writes the file and stores its XML
        /// and path. Errors are shown in a manual run and recorded as a notification otherwise.
        /// </summary>
        public async Task FazerDownloadXml(Empresa empresa, NfeResumida nfe, ETipoVerificacao tipoVerificacao)
        {
            try
            {
                ServicosNFe servicoNFe = new ServicosNFe(ObterConfiguracao(empresa), null);
                // Asks by access key only, with both NSU arguments "0".
                var result = servicoNFe.NfeDistDFeInteresse(empresa.UF.ToString(), empresa.Documento.Numero, "0", "0", nfe.ChaveNfe.Chave);
                // A reply with no batch, or with only summaries or events, leaves dfe null.
                var dfe = result.Retorno.loteDistDFeInt?.FirstOrDefault(x => x.NfeProc != null);

                if (dfe == null)
                {
                    if (tipoVerificacao == ETipoVerificacao.Manual)
                        MensagemTelaWindowsForms.Alerta(result.Retorno.xMotivo);
                    return;
                }

                string caminhoArquivoDestino = MontarCaminhoParaSalvarXml(empresa, dfe);
                ExtNfeProc.SalvarArquivoXml(dfe.NfeProc, caminhoArquivoDestino);
                nfe.DefinirXml(ExtNfeProc.ObterXmlString(dfe.NfeProc));
                nfe.DefinirCaminhoXml(caminhoArquivoDestino);
                await _nfeResumidaService.Alterar(nfe);
            }
            catch (Exception ex)
            {
                if (tipoVerificacao == ETipoVerificacao.Manual)
                    MensagemTelaWindowsForms.Erro(ex.Message);
                else
                    await _notificacaoSistemaService.Adicionar(NotificacaoSistema.Factory.Create(
                        ENotificacaoSistemaTipo.Erro,
                        empresa.Id,
                        "Não foi possível baixar o XML automáticamente",
                        $"{empresa}, ocorreu um problema ao tentar baixar o XML da chave {nfe.ChaveNfe.Chave} erro: {ex.Message}"));
            }
        }

        /// <summary>
        /// Builds the summary from a full nfeProc; its XML is already located.
        /// </summary>
        public NfeResumida ConverterParaNfeResumidaComManifestacao(NFe.Classes.Servicos.DistribuicaoDFe.loteDistDFeInt dfe, bool ehAutXml, bool ehTransp, int empresaId)
        {
            var infNFe = dfe.NfeProc.NFe.infNFe;
            Enum.TryParse<ETipoAmbiente>(infNFe.ide.tpAmb.GetHashCode().ToString(), out var tipoAmbiente);

            var nfe = NfeResumida.Factory.Create(dfe.NSU,
                                                 empresaId,
                                                 dfe.NfeProc.protNFe.infProt.chNFe,
                                                 EmitenteNfe.Factory.Create(infNFe.emit.xNome, infNFe.emit.IE),
                                                 DestinatarioNfe.Factory.Create(string.IsNullOrEmpty(infNFe.dest.CNPJ) ? infNFe.dest.CPF : infNFe.dest.CNPJ, infNFe.dest.xNome),
                                                 infNFe.ide.dhEmi.DateTime,
                                                 infNFe.total.ICMSTot.vNF,
                                                 ESituacaoNFe.Autorizado,
                                                 tipoAmbiente,
                                                 ehAutXml,
                                                 ehTransp);
            nfe.AlterarStatusNFe(EStatusNfe.Localizado);
            return nfe;
        }

        /// <summary>
        /// Builds the summary from a resNFe, which carries no recipient.
        /// </summary>
        public NfeResumida ConverterParaNfeResumidaSemManifestacao(NFe.Classes.Servicos.DistribuicaoDFe.loteDistDFeInt dfe, int empresaId, int tipoAmbiente)
        {
            Enum.TryParse<ESituacaoNFe>(dfe.ResNFe.cSitNFe.GetHashCode().ToString(), out var situacao);

            return NfeResumida.Factory.Create(dfe.NSU,
                                              empresaId,
                                              dfe.ResNFe.chNFe,
                                              EmitenteNfe.Factory.Create(dfe.ResNFe.xNome, dfe.ResNFe.IE),
                                              dfe.ResNFe.dhEmi.DateTime,
                                              dfe.ResNFe.vNF,
                                              situacao,
                                              (ETipoAmbiente)tipoAmbiente);
        }

        /// <summary>
        /// With true, uses only the current row. With false, collects every ticked row.
        /// </summary>
        public ICollection<NfeResumida> ObterNfesSelecionadasDoGrid(bool utilizarLinhaCorrenteSelecionada)
        {
            ICollection<NfeResumida> nfes = new Collection<NfeResumida>();

            if (utilizarLinhaCorrenteSelecionada)
            {
                if (dgv.CurrentRow == null)
                {
                    MensagemTelaWindowsForms.Alerta("Nenhuma linha foi selecionada");
                    return nfes;
                }

                // The record comes from col_objeto, where PreencherGrid stores it, so no database
                // lookup is needed.
                nfes.Add((NfeResumida)dgv.CurrentRow.Cells[col_objeto.Index].Value);
            }
            else
            {
                foreach (DataGridViewRow linha in dgv.Rows)
                {
                    // Reads the tick cell as a bool, the false value PreencherGrid puts in the
                    // first column when it adds the row.
                    if ((bool)linha.Cells[col_selecao.Index].Value)
                        nfes.Add((NfeResumida)linha.Cells[col_objeto.Index].Value);
                }
            }

            return nfes;
        }
    }
}
