/*
 * Mails the stored NF-e XMLs of one reference month for a company as a zip. It loads the month's
 * records, writes each XML to a temporary folder, zips the folder, fetches an HTML body template,
 * sends through EmailService and records the send. _mesReferencia and _anoReferencia are instance
 * state that Enviar sets at its start and that ObterXmlsBd, ObterCorpoEmailHtml and the path
 * building read. So one Enviar must finish before another starts on the same instance, as
 * EnviarMuitos does by awaiting each in turn. Automatic runs get at most one recorded send per
 * company and month, and their failures are stored as system notifications.
 */
using Newtonsoft.Json;
using Zenroren.MDFe.Domain.DTOs;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ReturnObjects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public class EnvioEmailXmlService : IEnvioEmailXmlService
    {
        private readonly IConfiguracaoGeralServico _configService;
        private readonly IEmailControleEnvioRepository _emailControleEnvioRepository;
        private readonly INfeResumidaService _nfeResumidaService;
        private readonly INotificacaoSistemaRepository _notificacaoSistemaRepository;
        private readonly IEmailConfiguracaoRepository _emailConfiguracaoRepository;

        /// <summary>
        /// The default reference is the previous month. AddMonths rolls the year too, so a January
        /// run gives month 12 of the previous year.
        /// </summary>
        private int _mesReferencia;
        private int _anoReferencia;
        private ConfiguracaoGeral _config;
        /// <summary>
        /// If the configuration load fails, every later await of this task rethrows that same
        /// exception, so each Enviar on this instance ends in its catch.
        /// </summary>
        private readonly Task _carregamentoConfig;

        public EnvioEmailXmlService(IConfiguracaoGeralServico configService, INfeResumidaService nfeResumidaService, IEmailControleEnvioRepository emailControleEnvioRepository, 
                                    INotificacaoSistemaRepository notificacaoSistemaRepository, IEmailConfiguracaoRepository emailConfiguracaoRepository)
        {
            _configService = configService;
            _nfeResumidaService = nfeResumidaService;
            // The config is loaded in the background; Enviar awaits the load before it reads _config.
            _carregamentoConfig = PreencherConfigGeral();

            _mesReferencia = DateTime.Now.AddMonths(-1).Month;
            _anoReferencia = DateTime.Now.AddMonths(-1).Year;

            _emailControleEnvioRepository = emailControleEnvioRepository;
            _notificacaoSistemaRepository = notificacaoSistemaRepository;
            _emailConfiguracaoRepository = emailConfiguracaoRepository;
        }

        public async Task<EmailEnviadoReturn> Enviar(Empresa empresa, bool enviadoAutomaticamente, int mesReferencia = 0, int anoReferencia = 0)
        {
            EmailEnviadoReturn emailRetorno = new EmailEnviadoReturn();

            try
            {
                await _carregamentoConfig;

                // Explicit month and year only apply to manual sends; automatic runs always use
                // the previous month, taken again on each call.
                _mesReferencia = mesReferencia > 0 && !enviadoAutomaticamente ? mesReferencia : DateTime.Now.AddMonths(-1).Month;
                _anoReferencia = anoReferencia > 0 && !enviadoAutomaticamente ? anoReferencia : DateTime.Now.AddMonths(-1).Year;

                if(enviadoAutomaticamente)
                {
                    // No automatic send happens in the month and year the general configuration
                    // was registered.
                    if (_config.DataCadastro.Month == DateTime.Now.Month)
                    {
                        if (_config.DataCadastro.Year == DateTime.Now.Year)
                            return emailRetorno;
                    }   

                    // Only successful sends are recorded, so a failed automatic send is tried
                    // again on the next automatic call for the same reference. Manual sends skip
                    // this check and can repeat.
                    var emailControleEnvioJaEnviado = await _emailControleEnvioRepository.ObterPorEmpresaReferenciaEnviadoAutomaticamente(empresa.Id, _mesReferencia, _anoReferencia);
                    if (emailControleEnvioJaEnviado != null)
                        return emailRetorno;
                }

                // Null both when the month has no records and when none of them has an Xml; either
                // way nothing is sent or recorded.
                ArquivoXmlEmpresa arquivosXmlsEmpresa = await ObterXmlsBd(empresa);
                if (arquivosXmlsEmpresa == null)
                {
                    emailRetorno.Mensagem = $"Não existem xmls para o periodo: {_mesReferencia:00}/{_anoReferencia}, na empresa: {empresa}";
                    return emailRetorno;
                }
                    
                string emailDestinatarios = await ObterTodosEmailsDosDestinatarios();
                var qtdeXmls = arquivosXmlsEmpresa.Nfes.Count();
                var chaves = "";
                var caminhoPastaTemp = "";
                foreach (var nfe in arquivosXmlsEmpresa.Nfes)
                {
                    caminhoPastaTemp = Path.Combine(this._config.CaminhoSalvarXml, "temp", arquivosXmlsEmpresa.Empresa.Documento.Numero, $"{_mesReferencia}-{_anoReferencia}");
                    // An XML that could not be written is not in the zip, so neither its key nor its count.
                    if (CriarArquivosNaPastaTemp(caminhoPastaTemp, nfe))
                        chaves += nfe.ChaveNfe.Chave + ";";
                    else
                        qtdeXmls--;
                }

                string nomeArquivoComprimido = CompactarXmls(caminhoPastaTemp, arquivosXmlsEmpresa.Empresa.Documento.Numero);

                // The sending account is always the mail configuration stored with id 1.
                var emailConfiguracao = await _emailConfiguracaoRepository.ObterPorId(1);

                var htmlEmail = ObterCorpoEmailHtml();

                emailRetorno.Mensagem = EmailService.Enviar(emailConfiguracao, $"Xml's Df-e localizados {_mesReferencia}/{_anoReferencia} - {arquivosXmlsEmpresa.Empresa.Documento.NumeroFormatado} {arquivosXmlsEmpresa.Empresa.Nome}", htmlEmail, emailDestinatarios, new List<string>() { nomeArquivoComprimido }, true);
                // The control record is built either way but is queued for saving only when
                // EmailService returned an empty string, its success result.
                emailRetorno.EmailControleEnvio = EmailControleEnvio.Factory.Create(emailDestinatarios, enviadoAutomaticamente, _mesReferencia, _anoReferencia, empresa.Id, qtdeXmls, chaves);
                emailRetorno.Empresa = empresa;
                if (string.IsNullOrEmpty(emailRetorno.Mensagem))
                {
                    emailRetorno.EmailFoiEnviado = true;
                    _emailControleEnvioRepository.Adicionar(emailRetorno.EmailControleEnvio);
                }
                else
                {
                    emailRetorno.EmailFoiEnviado = false;

                    if(enviadoAutomaticamente)
                    {
                        var notificacao = NotificacaoSistema.Factory.Create(ENotificacaoSistemaTipo.Atencao, empresa.Id, "E-mail não enviado", $"{empresa} não foi possível enviar o e-mail com xmls da referência: {_mesReferencia}/{_anoReferencia} notificação: {emailRetorno.Mensagem}");
                        await AdicionarNotificacaoSistema(notificacao);
                    }
                }
                
                // After this commit the whole temp root is deleted, including any other company's
                // folders. When anything above throws, the catch skips the deletion and the files
                // stay.
                await _emailControleEnvioRepository.UnitOfWork.Commit();

                //Excluir pasta temp
                if (Directory.Exists(Path.Combine(_config.CaminhoSalvarXml, "temp")))
                    Directory.Delete(Path.Combine(_config.CaminhoSalvarXml, "temp"), true);
            }
            catch (Exception ex)
            {
                // The exception is passed on after the notification. In EnviarMuitos, the first
                // company that throws ends the whole run, and the results gathered so far never
                // reach the caller.
                if (enviadoAutomaticamente)
                {
                    var notificacao = NotificacaoSistema.Factory.Create(ENotificacaoSistemaTipo.Erro, empresa.Id, "E-mail não enviado", $"{empresa} não foi enviado o e-mail com xmls da referência: {_mesReferencia:00}/{_anoReferencia} erro: {ex.Message}");
                    await AdicionarNotificacaoSistema(notificacao);
                }
                
                throw ex;
            }

            return emailRetorno;
        }

        /// <summary>
        /// Companies are processed one after another, and results are returned in input order.
        /// </summary>
        public async Task<IEnumerable<EmailEnviadoReturn>> EnviarMuitos(IEnumerable<Empresa> empresas, bool enviadoAutomaticamente, int mesReferencia = 0, int anoReferencia = 0)
        {
            Collection<EmailEnviadoReturn> retornos = new Collection<EmailEnviadoReturn>();
            foreach (var empresa in empresas)
            {
                EmailEnviadoReturn retorno = await Enviar(empresa, enviadoAutomaticamente, mesReferencia, anoReferencia);
                retornos.Add(retorno);
            }

            return retornos;
        }

        /// <summary>
        /// Reads the first general configuration on each call and returns its EmailEnvioXmls
        /// trimmed, or an empty string when that is null or empty. With no configuration stored,
        /// FirstOrDefault gives null and the property access throws.
        /// </summary>
        public async Task<string> ObterTodosEmailsDosDestinatarios()
        {
            var configs = await _configService.ObterTodos();
            var emailsDestinatarios = "";
            if (!string.IsNullOrEmpty(configs.FirstOrDefault().EmailEnvioXmls))
                emailsDestinatarios = configs.FirstOrDefault().EmailEnvioXmls.Trim();

            return emailsDestinatarios;
        }

        /// <summary>
        /// Keeps the first configuration, or null when none exists; in that case Enviar throws on
        /// its first read of _config.
        /// </summary>
        private async Task PreencherConfigGeral()
        {
            _config = (await _configService.ObterTodos()).FirstOrDefault();
        }

        private async Task<ArquivoXmlEmpresa> ObterXmlsBd(Empresa empresa)
        {
            // The period runs from day 1 to the last day of the reference month, both at midnight.
            var nfesResumidas    = await _nfeResumidaService.ObterPorEmpresaEPeriodoComXmls(empresa.Id, new DateTime(_anoReferencia, _mesReferencia, 1), ObterDataUltimoDiaMes(_mesReferencia, _anoReferencia));
            if (nfesResumidas.Count() == 0)
                return null;

            var nfesComXml = new Collection<NfeResumida>();
            foreach (var nfeResumida in nfesResumidas)
            {
                if(nfeResumida.Xml != null)
                    nfesComXml.Add(nfeResumida);
            }

            if (nfesComXml.Count() == 0)
                return null;

            return new ArquivoXmlEmpresa(empresa, "", nfesComXml, _mesReferencia, _anoReferencia);
        }

        /// <summary>
        /// Placeholders are replaced longest first because _var_ano is a prefix of _var_ano_atual.
        /// Replacing _var_ano first would leave the reference year followed by _atual instead of
        /// the current year. The month is inserted unpadded.
        /// </summary>
        private string ObterCorpoEmailHtml()
        {
            string response;
            using (var client = new WebClient())
                response = client.DownloadString($"https://tabelas-api.example/api/v1/htmls/5");
            var htmlEmail = JsonConvert.DeserializeObject<HtmlEmail>(response);
            var anoAtual = DateTime.Now.Year.ToString();
            htmlEmail.TextoHtml = htmlEmail.TextoHtml.Replace("_var_ano_atual", anoAtual);
            htmlEmail.TextoHtml = htmlEmail.TextoHtml.Replace("_var_mes_", _mesReferencia.ToString());
            htmlEmail.TextoHtml = htmlEmail.TextoHtml.Replace("_var_ano", _anoReferencia.ToString());
            return htmlEmail.TextoHtml;
        }

        /// <summary>
        /// The writer opens in append mode, so an existing file for the same key is deleted first
        /// to keep its content from doubling. Any exception returns false instead of stopping the
        /// caller's loop.
        /// </summary>
        private bool CriarArquivosNaPastaTemp(string caminhoPastaTemp, NfeResumida nfe)
        {
            try
            {
                var caminhoArquivoTemp = Path.Combine(caminhoPastaTemp, nfe.ChaveNfe.Chave + "-procNFe.xml");
                if (!Directory.Exists(caminhoPastaTemp))
                    Directory.CreateDirectory(caminhoPastaTemp);

                if (File.Exists(caminhoArquivoTemp))
                    File.Delete(caminhoArquivoTemp);

                using (StreamWriter sw = new StreamWriter(caminhoArquivoTemp, true))
                {
                    sw.Write(nfe.Xml.Xml);
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// An existing zip is deleted first because ZipFile.CreateFromDirectory throws when the
        /// target file already exists.
        /// </summary>
        private string CompactarXmls(string diretorioTemporario, string documento)
        {
            var nomeArquivosZip = diretorioTemporario + "-" + documento + ".zip";
            if (File.Exists(nomeArquivosZip))
                File.Delete(nomeArquivosZip);

            ZipFile.CreateFromDirectory(diretorioTemporario, nomeArquivosZip);
            return nomeArquivosZip;
        }

        /// <summary>
        /// Example: month 2 gives the first of March minus one day, the 28th or 29th of February at
        /// midnight.
        /// </summary>
        private DateTime ObterDataUltimoDiaMes(int mes, int ano)
        {
            DateTime primeiroDiaDoMes = new DateTime(ano, mes, 1);
            return primeiroDiaDoMes.AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Commits the notification at once on the notification repository's unit of work.
        /// </summary>
        private async Task AdicionarNotificacaoSistema(NotificacaoSistema notificacaoSistema)
        {
            _notificacaoSistemaRepository.Adicionar(notificacaoSistema);
            await _notificacaoSistemaRepository.UnitOfWork.Commit();
        }

        public void Dispose()
        {
            _configService?.Dispose();
            _nfeResumidaService?.Dispose();
        }
    }
}
