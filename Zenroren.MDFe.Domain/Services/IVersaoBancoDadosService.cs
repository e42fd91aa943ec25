/*
 * A disposable service over versions: ExecutarScripts runs asynchronously with no result, and
 * ObterVersaoApp yields a VersaoApp.
 */
using System;
using System.Threading.Tasks;
using Zenroren.MDFe.Domain.Models;

namespace Zenroren.MDFe.Domain.Services
{
    public interface IVersaoBancoDadosService : IDisposable
    {
        Task ExecutarScripts();
        Task<VersaoApp> ObterVersaoApp();
    }
}
