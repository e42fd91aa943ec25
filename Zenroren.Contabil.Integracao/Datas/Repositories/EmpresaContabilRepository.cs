/*
 * Looks up active companies (INATIVA = 0) in the EMPRESA table of the accounting database and maps
 * each row to an EmpresaContabil. Each method opens its own FbContabilContext, stores it in _db
 * and disposes it when it returns. By then TransformarEmLista has already copied every row into
 * memory.
 */
using FirebirdSql.Data.FirebirdClient;
using Zenroren.Contabil.Integracao.Models;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zenroren.Contabil.Integracao.Datas.Repositories
{
    public class EmpresaContabilRepository : IEmpresaContabilRepository
    {
        /// <summary>
        /// Holds the context of the latest call. The using block has already closed it, so Dispose
        /// here finds no open connection to close.
        /// </summary>
        private FbContabilContext _db;

        public void Dispose()
        {
            _db?.Dispose();
        }

        #region Query
        private readonly string _select = @"select ID, CODIGO, CNPJ, CPF, RAZAO_SOCIAL, INATIVA from EMPRESA ";
        #endregion

        public EmpresaContabil ObterPorDocumento(Documento documento)
        {
            // A Juridica document is matched on CNPJ and any other type on CPF. For example, a
            // company document gives "where CNPJ = @DOCUMENTO AND INATIVA = 0".
            string where = $" where {(documento.TipoPessoa == ETipoPessoa.Juridica ? "CNPJ" : "CPF")} = @DOCUMENTO AND INATIVA = 0";

            using FbContabilContext db = _db = new FbContabilContext();
            using var fbCommand = new FbCommand(_select + where, _db.ObterConnection());
            fbCommand.Parameters.AddWithValue("@DOCUMENTO", documento.Numero);
            // FirstOrDefault yields null when no active row matches.
            return TransformarEmLista(fbCommand.ExecuteReader()).FirstOrDefault();
        }

        public EmpresaContabil ObterPorCodigo(int codigo)
        {
            string where = $" where CODIGO = {codigo} AND INATIVA = 0";

            using FbContabilContext db = _db = new FbContabilContext();
            return TransformarEmLista(_db.ExecutaComandoComRetorno(_select + where)).FirstOrDefault();
        }

        public IEnumerable<EmpresaContabil> ObterTodos(string caminhoContabilBd = null)
        {
            string where = $" where INATIVA = 0 order by RAZAO_SOCIAL";

            using FbContabilContext db = _db = new FbContabilContext(caminhoContabilBd);
            return TransformarEmLista(_db.ExecutaComandoComRetorno(_select + where));
        }


        /// <summary>
        /// ID and CODIGO go through int.Parse, so a null in either throws. The document comes from
        /// CNPJ when it is not null, otherwise from CPF.
        /// </summary>
        private IEnumerable<EmpresaContabil> TransformarEmLista(FbDataReader dr)
        {
            var empresas = new Collection<EmpresaContabil>();
            while (dr.Read())
            {
                var obj = new EmpresaContabil(
                            int.Parse(dr["ID"].ToString()),
                            int.Parse(dr["CODIGO"].ToString()),
                            dr["RAZAO_SOCIAL"].ToString(),
                            new Documento(dr["CNPJ"] != DBNull.Value ? dr["CNPJ"].ToString() : dr["CPF"].ToString()));

                empresas.Add(obj);
            }
            return empresas;
        }
    }
}
