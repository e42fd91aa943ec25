/*
 * Declares the ContaUsuario operations. Adicionar and Alterar are synchronous and void,
 * SincronizarOnline is asynchronous with no result, and the lookups by int id and of all accounts
 * are asynchronous.
 */
using Zenroren.MDFe.Domain.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Services
{
    public interface IContaUsuarioService : IDisposable
    {
        void Adicionar(ContaUsuario contaUsuario);
        void Alterar(ContaUsuario contaUsuario);
        Task SincronizarOnline(ContaUsuario contaUsuario);
        Task<ContaUsuario> ObterPorId(int id);
        Task<IEnumerable<ContaUsuario>> ObterTodos();
    }
}
