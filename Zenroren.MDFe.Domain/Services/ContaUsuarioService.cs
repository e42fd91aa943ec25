/*
 * Saves user accounts through a repository, then copies each saved account to a remote HTTP
 * service and keeps the outcome as a sync status on the stored record. Adicionar and Alterar
 * commit locally first, then call SincronizarOnline. It looks the company document up remotely to
 * choose between creating and updating, then hands off to AlterarSincronismo, which reloads the
 * account by Id and commits the status. Adicionar and Alterar are async void, so the caller
 * regains control at their first await and cannot wait for the commit or the sync.
 */
using Newtonsoft.Json;
using Zenroren.MDFe.Domain.Conversoes;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public class ContaUsuarioService : IContaUsuarioService
    {
        private readonly IContaUsuarioRepository _contaUsuarioRepository;

        public ContaUsuarioService(IContaUsuarioRepository contaUsuarioRepository)
        {
            _contaUsuarioRepository = contaUsuarioRepository;
        }

        /// <summary>
        /// An account that is not Valid is neither stored nor synced, and no notification is added
        /// here, so the caller has to read Valid itself.
        /// </summary>
        public async void Adicionar(ContaUsuario contaUsuario)
        {
            if(contaUsuario.Valid)
            {
                _contaUsuarioRepository.Adicionar(contaUsuario);
                // The commit must come first: AlterarSincronismo reloads the account by Id and
                // saves nothing when the record is not found.
                await _contaUsuarioRepository.UnitOfWork.Commit();

                await SincronizarOnline(contaUsuario);
            }
        }

        public async void Alterar(ContaUsuario contaUsuario)
        {
            // Only the stored copy is changed and saved. The incoming object only supplies the new
            // values, and it gets the notification when its Id is not found.
            ContaUsuario contaUsuarioLocalizada = await _contaUsuarioRepository.ObterPorId(contaUsuario.Id);
            if(contaUsuarioLocalizada == null)
            {
                contaUsuario.AddNotification("ContaUsuario", "Conta Usuário não localizada para alteração");
                return;
            }

            contaUsuarioLocalizada.Alterar(contaUsuario.Nome, contaUsuario.Cargo, contaUsuario.Telefone, contaUsuario.Email, contaUsuario.NomeEmpresa, contaUsuario.DocumentoEmpresa, contaUsuario.Uf, contaUsuario.Municipio);
            // Validity is checked on the stored copy after the new values are applied, so an
            // invalid change is neither saved nor synced.
            if (contaUsuarioLocalizada.Valid)
            {
                _contaUsuarioRepository.Alterar(contaUsuarioLocalizada);
                await _contaUsuarioRepository.UnitOfWork.Commit();

                await SincronizarOnline(contaUsuarioLocalizada);
            }
        }

        public async Task<ContaUsuario> ObterPorId(int id)
        {
            return await _contaUsuarioRepository.ObterPorId(id);
        }

        public async Task<IEnumerable<ContaUsuario>> ObterTodos()
        {
            return await _contaUsuarioRepository.ObterTodos();
        }

        /// <summary>
        /// Any exception in the try block ends as ErroSincronizado instead of reaching the caller.
        /// That includes a failed lookup, a null value object such as Telefone, or an error HTTP
        /// status. SimSincronizado is set only when every step succeeds.
        /// </summary>
        public async Task SincronizarOnline(ContaUsuario contaUsuario)
        {
            try
            {
                string responseFromServer;
                using (var webClient = new WebClient())
                    responseFromServer = webClient.DownloadString($"https://tabelas-api.example/api/v1/ccs/documento/{contaUsuario.DocumentoEmpresa.Numero}");
                // A lookup that deserializes to null selects POST below, and any other object
                // selects PUT. A download that fails throws and goes to the catch.
                ContaUsuario contaUsOnline = JsonConvert.DeserializeObject<ContaUsuario>(Utf8.ConverterToUTF8Net(responseFromServer));

                using (var client = new HttpClient())
                {
                    // The body flattens the value objects to their plain number and address, sends
                    // Uf as text and always carries ProdutoId 502.
                    var conteudo = JsonConvert.SerializeObject(new
                    {
                        contaUsuario.Nome,
                        contaUsuario.Cargo,
                        Telefone = contaUsuario.Telefone.Numero,
                        Email = contaUsuario.Email.Endereco,
                        contaUsuario.NomeEmpresa,
                        DocumentoEmpresa = contaUsuario.DocumentoEmpresa.Numero,
                        Uf = contaUsuario.Uf.ToString(),
                        contaUsuario.Municipio,
                        contaUsuario.RevendaId,
                        contaUsuario.ClienteId,
                        ProdutoId = 502
                    });

                    var content = new StringContent(conteudo, Encoding.UTF8, "application/json");
                    content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                    HttpResponseMessage resposta;
                    if (contaUsOnline == null)
                        resposta = await Task.Run(() => client.PostAsync($"https://tabelas-api.example/api/v1/ccs", content));
                    else
                        resposta = await Task.Run(() => client.PutAsync($"https://tabelas-api.example/api/v1/ccs", content));

                    // An error status of the POST or PUT is recorded as a failed sync below.
                    resposta.EnsureSuccessStatusCode();
                }

                await AlterarSincronismo(contaUsuario.Id, EContaSincronizacao.SimSincronizado);
            }
            catch
            {
                await AlterarSincronismo(contaUsuario.Id, EContaSincronizacao.ErroSincronizado);
            }
        }

        /// <summary>
        /// Reloads the account instead of using the caller's object, so the status lands on the
        /// current stored state. A missing account is skipped silently, and one that is not Valid
        /// after the change is not saved.
        /// </summary>
        private async Task AlterarSincronismo(int contaId, EContaSincronizacao contaSincronizacao)
        {
            ContaUsuario contaUsuarioLocalizada = await _contaUsuarioRepository.ObterPorId(contaId);
            if (contaUsuarioLocalizada == null)
                return;

            contaUsuarioLocalizada.AlterarSincronismo(contaSincronizacao);
            if (contaUsuarioLocalizada.Valid)
            {
                _contaUsuarioRepository.Alterar(contaUsuarioLocalizada);
                await _contaUsuarioRepository.UnitOfWork.Commit();
            }
        }

        public void Dispose()
        {
            _contaUsuarioRepository?.Dispose();
        }
    }
}
