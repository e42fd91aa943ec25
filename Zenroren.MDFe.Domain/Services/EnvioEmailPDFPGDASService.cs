/*
 * Emails each DAS PDF to its company's address and records the outcome of every attempt. When
 * sending automatically, the PDFs passed in are replaced by the repository's unsent PDFs. The HTML
 * body template is downloaded once per call and filled in for each PDF. Each PDF is written to a
 * temporary folder that is recreated for every PDF and then sent as an attachment. Each success or
 * failure adds a control record, and all of them are committed together after the loop. In
 * automatic mode each failure also raises a system notification that is committed at once.
 */
using Zenroren.MDFe.Domain.DTOs;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ReturnObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public class EnvioEmailPDFPGDASService : IEnvioEmailPDFPGDASService
    {
        private readonly IConfiguracaoGeralServico _configService;
        private readonly IPdfPGDasRepository _pdfPGDasRepository;
        private readonly INotificacaoSistemaRepository _notificacaoSistemaRepository;
        private readonly IEmailConfiguracaoRepository _emailConfiguracaoRepository;
        private readonly IEmpresaService _empresaService;

        public EnvioEmailPDFPGDASService(IConfiguracaoGeralServico configService,
                                         IPdfPGDasRepository pdfPGDasRepository,
                                         INotificacaoSistemaRepository notificacaoSistemaRepository,
                                         IEmailConfiguracaoRepository emailConfiguracaoRepository,
                                         IEmpresaService empresaService)
        {
            _configService = configService;
            _pdfPGDasRepository = pdfPGDasRepository;
            _notificacaoSistemaRepository = notificacaoSistemaRepository;
            _emailConfiguracaoRepository = emailConfiguracaoRepository;
            _empresaService = empresaService;
        }

        public async Task<EmailEnviadoReturn> Enviar(IEnumerable<PdfPGDas> pdfsPGDas, bool enviadoAutomaticamente, int mesReferencia = 0, int anoReferencia = 0)
        {
            var emailObjetoRetorno = new EmailEnviadoReturn();

            // Loaded before the try, so a failure here reaches the caller without the outer
            // rethrow.
            var empresas = await _empresaService.ObterEmpresasPGDas();

            try
            {
                if (enviadoAutomaticamente)
                {
                    // In automatic mode the pdfsPGDas argument is ignored; with nothing unsent the
                    // method returns a result object with its default values and commits nothing.
                    pdfsPGDas = await _pdfPGDasRepository.ObterNaoEnviados();
                    if (pdfsPGDas.Count() == 0)
                        return emailObjetoRetorno;
                }

                // A download or parse failure here aborts the whole call before any PDF is
                // processed.
                var htmlCorpo = ObterCorpoEmailHtml();

                foreach (var pdfPGDas in pdfsPGDas)
                {
                    // Companies are matched by document number; with no match empresa is null.
                    var empresa = empresas.FirstOrDefault(x => x.Documento.Numero == pdfPGDas.Documento.Numero);

                    // The sending account is always the email configuration with id 1, read again
                    // for each PDF.
                    var emailConfiguracao = await _emailConfiguracaoRepository.ObterPorId(1);

                    // Recreating the folder deletes the previous PDF's file, so each send attaches
                    // only the current file.
                    var caminhoArquivoTemporario = Path.Combine(CriarDiretorioEmailTemporario(), Path.GetFileName(pdfPGDas.CaminhoNomeArquivoRenomeado));

                    pdfPGDas.SalvarArquivoFisico(caminhoArquivoTemporario);

                    // The template object is left unchanged, so each PDF gets its own month and
                    // year, for example month 3 becomes "03" in the body.
                    var corpoEmailformatado = ReplaceHTML(htmlCorpo, pdfPGDas.DataPeriodoApuracao.Month, pdfPGDas.DataPeriodoApuracao.Year);

                    try
                    {
                        // The subject combines the PDF's company name, its two-digit reference
                        // month and year, and its due date in the short date format. It is sent to
                        // the company's configured EmailEnvioXmls address.
                        var erroEnvio = EmailService.Enviar(emailConfiguracao, $"DAS - {pdfPGDas.RazaoSocial} - REF {pdfPGDas.DataPeriodoApuracao.Month:00}/{pdfPGDas.DataPeriodoApuracao.Year} - Vencimento {pdfPGDas.DataVencimento.ToShortDateString()}", corpoEmailformatado, empresa.Configuracao.EmailEnvioXmls,
                        new List<string>() { caminhoArquivoTemporario }, true);
                        // EmailService reports a failed send by its message, not by throwing.
                        if (!string.IsNullOrEmpty(erroEnvio))
                            throw new Exception(erroEnvio);

                        // The PDF is marked as sent and changed only after a successful send; on
                        // failure it stays unsent and is picked up again by ObterNaoEnviados.
                        pdfPGDas.EnviarEmail();

                        var controleEmail = PdfPGDasControleEmail.Factory.Create(pdfPGDas.Id, empresa.Id, "", true);

                        _pdfPGDasRepository.AdicionarControleEmail(controleEmail);
                        _pdfPGDasRepository.Alterar(pdfPGDas);

                        // The result reflects the last PDF processed, and a later success does not
                        // clear Mensagem left by an earlier failure.
                        emailObjetoRetorno.EmailFoiEnviado = true;
                    }
                    catch (Exception e)
                    {
                        emailObjetoRetorno.EmailFoiEnviado = false;
                        emailObjetoRetorno.Mensagem = e.Message;

                        // A PDF of no loaded company fails in the try, and is recorded here as well.
                        var controleEmail = PdfPGDasControleEmail.Factory.Create(pdfPGDas.Id, empresa?.Id ?? 0, e.Message, false);

                        _pdfPGDasRepository.AdicionarControleEmail(controleEmail);

                        if (enviadoAutomaticamente)
                        {
                            // mesReferencia and anoReferencia default to 0, so unless the caller
                            // passes them the message shows "00/0".
                            var notificacaoSistema = NotificacaoSistema.Factory.Create(ENotificacaoSistemaTipo.Erro, empresa?.Id ?? 0, $"E-mail não enviado", $"{empresa?.ToString() ?? pdfPGDas.RazaoSocial} não foi enviado o e-mail com xmls da referência: {mesReferencia:00}/{anoReferencia} erro: {e.Message}");

                            // Committed at once through the notification repository, so the
                            // notification persists even if the final commit fails.
                            await AdicionarNotificacaoSistema(notificacaoSistema);
                        }
                    }
                }


                // A single commit saves all control records and PDF changes from the loop.
                await _pdfPGDasRepository.UnitOfWork.Commit();
            }
            catch (Exception)
            {
                // The caller learns of a failure outside a single PDF's send, or of a failed commit.
                throw;
            }

            return emailObjetoRetorno;
        }

        /// <summary>
        /// Reads only the first general settings record and returns its EmailEnvioXmls trimmed, or
        /// an empty string. With no records, FirstOrDefault returns null and reading the property
        /// throws NullReferenceException.
        /// </summary>
        public async Task<string> ObterTodosEmailsDosDestinatarios()
        {
            var emailsDestinatarios = "";

            var configuracao = await _configService.ObterTodos();

            if (!String.IsNullOrEmpty(configuracao.FirstOrDefault().EmailEnvioXmls))
            {
                emailsDestinatarios = configuracao.FirstOrDefault().EmailEnvioXmls.Trim();
            }

            return emailsDestinatarios;
        }

        /// <summary>
        /// Returns an empty "EmailTemp" folder next to the executing assembly. Any existing folder
        /// is deleted with all its contents and created again.
        /// </summary>
        public string CriarDiretorioEmailTemporario()
        {
            var pastaExecutavel = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            var caminhoTemp = Path.Combine(pastaExecutavel, "EmailTemp");

            if (Directory.Exists(caminhoTemp))
            {
                Directory.Delete(caminhoTemp, true);
                Directory.CreateDirectory(caminhoTemp);
            }
            else
            {
                Directory.CreateDirectory(caminhoTemp);
            }

            return caminhoTemp;
        }

        /// <summary>
        /// Downloads the template as JSON from a fixed web endpoint and deserializes it into
        /// HtmlEmail with Newtonsoft.Json. Network and parse errors propagate to the caller.
        /// </summary>
        private HtmlEmail ObterCorpoEmailHtml()
        {
            using (var _client = new WebClient())
            {
                var json = _client.DownloadString("https://tables-api.example/api/v1/htmls/6");

                return Newtonsoft.Json.JsonConvert.DeserializeObject<HtmlEmail>(json);
            }
        }

        /// <summary>
        /// Returns the template's TextoHtml with the placeholders replaced, leaving the template as it
        /// is for the next PDF. "_var_ano_atual" is replaced before "_var_ano"; otherwise the shorter
        /// token would match its prefix and leave "_atual" behind. Month 3 becomes "03".
        /// </summary>
        private string ReplaceHTML(HtmlEmail htmlEmail, int mes, int ano)
        {
            return htmlEmail.TextoHtml.Replace("_var_ano_atual", ano.ToString("0000"))
                .Replace("_var_mes_", mes.ToString("00"))
                .Replace("_var_ano", ano.ToString("0000"));
        }

        /// <summary>
        /// Uses the notification repository's own unit of work, separate from the one shared by the
        /// PDF changes.
        /// </summary>
        private async Task AdicionarNotificacaoSistema(NotificacaoSistema notificacaoSistema)
        {
            _notificacaoSistemaRepository.Adicionar(notificacaoSistema);
            await _notificacaoSistemaRepository.UnitOfWork.Commit();
        }

        /// <summary>
        /// Disposes all five injected dependencies, including the two services, so they must not be
        /// shared with other users.
        /// </summary>
        public void Dispose()
        {
            _configService?.Dispose();
            _pdfPGDasRepository?.Dispose();
            _notificacaoSistemaRepository?.Dispose();
            _emailConfiguracaoRepository?.Dispose();
            _empresaService?.Dispose();
        }
    }
}
