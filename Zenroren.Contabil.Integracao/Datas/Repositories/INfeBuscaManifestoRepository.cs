/*
 * Contract for storing and reading NF-e manifest records. It is IDisposable so callers can release
 * the context its implementation keeps after a query.
 */
using Zenroren.Contabil.Integracao.Models;
using System;
using System.Collections.Generic;

namespace Zenroren.Contabil.Integracao.Datas.Repositories
{
    public interface INfeBuscaManifestoRepository : IDisposable
    {
        void Incluir(NfeBuscaManifesto nbm);
        NfeBuscaManifesto ObterPorId(int id);
        NfeBuscaManifesto ObterPorChave(string chave);
        IEnumerable<NfeBuscaManifesto> ObterPorEmpresaId(int empresaId);
        IEnumerable<NfeBuscaManifesto> ObterTodos();
    }
}
