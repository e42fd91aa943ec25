/*
 * Disposable service contract for ConfiguracaoGeral. Besides add and update it has a separate
 * update for the automatic email setting, and its id lookup takes an int where the repository
 * takes a long.
 */
using Zenroren.MDFe.Domain.Models;
using System;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IConfiguracaoGeralServico : IDisposable
    {
        void Adicionar(ConfiguracaoGeral configuracaoGeral);
        void Alterar(ConfiguracaoGeral configuracaoGeral);
        void AlterarEmailEnvioAutomatico(ConfiguracaoGeral configuracaoGeral);

        Task<ConfiguracaoGeral> ObterPorId(int id);
        Task<System.Collections.Generic.IEnumerable<ConfiguracaoGeral>> ObterTodos();
    }
}
