using Zenroren.Contabil.Integracao.Models;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using System;
using System.Collections.Generic;

namespace Zenroren.Contabil.Integracao.Datas.Repositories
{
    /// <summary>
    /// Implementations open their own connections; Dispose only closes the last one opened.
    /// </summary>
    public interface IEmpresaContabilRepository : IDisposable
    {
        /// <summary>
        /// Obtém a empresa pelo documento
        /// </summary>
        EmpresaContabil ObterPorDocumento(Documento documento);

        /// <summary>
        /// Obtém a empresa pelo código
        /// </summary>
        EmpresaContabil ObterPorCodigo(int codigo);

        /// <summary>
        /// Obtém todas as empresas ativas cadastradas no banco.
        /// </summary>
        IEnumerable<EmpresaContabil> ObterTodos(string caminhoContabilBd = null);
    }
}
