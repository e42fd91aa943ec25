/*
 * Declares access to Registro: one asynchronous getter with no arguments and a synchronous
 * Alterar, with no Adicionar.
 */
using Zenroren.MDFe.Domain.Models;
using System.Threading.Tasks;

namespace Zenroren.MDFe.Domain.Interfaces
{
    public interface IRegistroRepository : IRepository<Registro>
    {
        void Alterar(Registro registro);
        Task<Registro> ObterRegistro();
    }
}
