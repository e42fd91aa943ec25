/*
 * Stores and reads rows of NFE_BUSCA_MANIFESTO, the NF-e records linked to a company through
 * ID_EMPRESA. Incluir writes a NfeBuscaManifesto with a parameterized insert. Every read builds a
 * query on the shared select, opens a fresh FbContabilContext for that call and passes the reader
 * to TransformarEmLista, which turns the rows back into models. Enum fields are written as
 * integers and read back from their text, so the write and read sides must stay in step.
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
    public class NfeBuscaManifestoRepository : INfeBuscaManifestoRepository
    {
        /// <summary>
        /// Each read method sets this to that call's context. The using declaration closes it when
        /// the method ends, so a later Dispose finds it already closed.
        /// </summary>
        private FbContabilContext _db;

        #region Query
        /// <summary>
        /// select * is read back by column name in TransformarEmLista, so renaming a column breaks
        /// the mapping.
        /// </summary>
        private readonly string _select = @"select * from NFE_BUSCA_MANIFESTO ";
        #endregion

        public void Dispose()
        {
            _db?.Dispose();
        }

        #region Métodos

        public void Incluir(NfeBuscaManifesto nbm)
        {

            // The command is filled before any connection exists, so a null reference inside nbm
            // fails here without opening the database.
            using var fbCommand = new FbCommand();
            fbCommand.CommandText = @"insert into NFE_BUSCA_MANIFESTO (
                                ID,
                                ID_EMPRESA,
                                CHAVE_NFE,
                                SITUACAO_NFE,
                                SITUACAO_MANIFESTO,
                                TIPO_NFE,
                                NOME_EMITENTE,
                                IE_EMITENTE,
                                VALOR_NF,
                                DATA_HORA_RECEBIMENTO,
                                MSG_RETORNO,  
                                ARQUIVO_XML,
                                NSU,
                                CPF_CNPJ_DESTINATARIO,
                                CNPJ_EMITENTE,  
                                NOME_DESTINATARIO
                                ) values (
                                @ID,
                                @ID_EMPRESA,
                                @CHAVE_NFE,
                                @SITUACAO_NFE,
                                @SITUACAO_MANIFESTO,
                                @TIPO_NFE,
                                @NOME_EMITENTE,
                                @IE_EMITENTE,
                                @VALOR_NF,
                                @DATA_HORA_RECEBIMENTO,
                                @MSG_RETORNO,  
                                @ARQUIVO_XML,
                                @NSU,
                                @CPF_CNPJ_DESTINATARIO,
                                @CNPJ_EMITENTE,  
                                @NOME_DESTINATARIO); ";

            // ID is sent as null and the model's Id is not read, so whatever ID the row gets is
            // decided by the database, not by this code.
            fbCommand.Parameters.AddWithValue("@ID", null);
            fbCommand.Parameters.AddWithValue("@ID_EMPRESA", nbm.EmpresaId);
            fbCommand.Parameters.AddWithValue("@CHAVE_NFE", nbm.ChaveNfe.Chave);
            // Each enum is written as the integer from GetHashCode. TransformarEmLista parses that
            // text back with Enum.TryParse.
            fbCommand.Parameters.AddWithValue("@SITUACAO_NFE", nbm.SituacaoNfe.GetHashCode());
            fbCommand.Parameters.AddWithValue("@SITUACAO_MANIFESTO", nbm.StatusManifesto.GetHashCode());
            fbCommand.Parameters.AddWithValue("@TIPO_NFE", nbm.TipoNfe.GetHashCode());
            fbCommand.Parameters.AddWithValue("@NOME_EMITENTE", nbm.NomeEmitente);
            fbCommand.Parameters.AddWithValue("@IE_EMITENTE", nbm.IeEmitente);
            fbCommand.Parameters.AddWithValue("@VALOR_NF", nbm.ValorNf);
            fbCommand.Parameters.AddWithValue("@DATA_HORA_RECEBIMENTO", nbm.DataHoraRecebimento);
            fbCommand.Parameters.AddWithValue("@MSG_RETORNO", nbm.MensagemRetorno);
            // The XML is passed as a Text parameter sized to its own length, so ArquivoXml must
            // not be null.
            fbCommand.Parameters.Add("@ARQUIVO_XML", FbDbType.Text, nbm.ArquivoXml.Length).Value = nbm.ArquivoXml;
            fbCommand.Parameters.AddWithValue("@NSU", nbm.NSU);
            fbCommand.Parameters.AddWithValue("@CPF_CNPJ_DESTINATARIO", nbm.DocumentoDestinatario.Numero);
            fbCommand.Parameters.AddWithValue("@CNPJ_EMITENTE", nbm.DocumentoEmitente.Numero);
            fbCommand.Parameters.AddWithValue("@NOME_DESTINATARIO", nbm.NomeDestinatario);

            using FbContabilContext fb = new FbContabilContext();
            fbCommand.Connection = fb.ObterConnection();
            fbCommand.ExecuteNonQuery();
        }

        public NfeBuscaManifesto ObterPorId(int id)
        {
            // id is an int, so the interpolated filter is always a number. For example, id 7 gives
            // "where id = 7".
            string where = $" where id = {id}";

            using var db = _db = new FbContabilContext();
            return TransformarEmLista(_db.ExecutaComandoComRetorno(_select + where)).FirstOrDefault();
        }

        public NfeBuscaManifesto ObterPorChave(string chave)
        {
            // The key is bound as a parameter, so any text can be passed. FirstOrDefault yields
            // null when no row has that key.
            string where = " where CHAVE_NFE = @CHAVE_NFE";

            using var db = _db = new FbContabilContext();
            using var fbCommand = new FbCommand(_select + where, _db.ObterConnection());
            fbCommand.Parameters.AddWithValue("@CHAVE_NFE", chave);
            return TransformarEmLista(fbCommand.ExecuteReader()).FirstOrDefault();
        }

        public IEnumerable<NfeBuscaManifesto> ObterPorEmpresaId(int empresaId)
        {
            // Returns every record of the company in the order the database gives, since no order
            // by is added. The result is an empty list when the company has none.
            string where = $" where ID_EMPRESA = {empresaId}";

            using var db = _db = new FbContabilContext();
            return TransformarEmLista(_db.ExecutaComandoComRetorno(_select + where));
        }

        public IEnumerable<NfeBuscaManifesto> ObterTodos()
        {
            using var db = _db = new FbContabilContext();
            return TransformarEmLista(_db.ExecutaComandoComRetorno(_select));
        }
        #endregion

        /// <summary>
        /// Reads every row into a Collection before returning, which is why callers can dispose the
        /// context right after. Only ID_EMPRESA uses int.Parse and throws on bad data. The other
        /// conversions use TryParse and fall back to defaults.
        /// </summary>
        private IEnumerable<NfeBuscaManifesto> TransformarEmLista(FbDataReader dr)
        {
            var Nfes = new Collection<NfeBuscaManifesto>();
            while (dr.Read())
            {
                // An unparsable or null value leaves the enum at its default, numeric 0.
                Enum.TryParse(dr["SITUACAO_NFE"].ToString(), out ESituacaoNFe situacaoNFe);
                Enum.TryParse(dr["SITUACAO_MANIFESTO"].ToString(), out EStatusNfe situacaoManifesto);
                Enum.TryParse(dr["TIPO_NFE"].ToString(), out ETipoOperacaoNfe tipoNfe);

                // Value and date are formatted and parsed in the current culture. Under pt-BR,
                // 1234.56 becomes the text "1234,56" and parses back to 1234.56. A null gives 0 or
                // DateTime.MinValue.
                decimal.TryParse(dr["VALOR_NF"].ToString(), out decimal valorNf);
                DateTime.TryParse(dr["DATA_HORA_RECEBIMENTO"].ToString(), out DateTime dataHora);

                // The arguments are positional and several are strings, so their order must match
                // the NfeBuscaManifesto constructor exactly.
                var obj = new NfeBuscaManifesto(
                            int.Parse(dr["ID_EMPRESA"].ToString()),
                            new ChaveNFe(dr["CHAVE_NFE"].ToString()),
                            situacaoNFe,
                            situacaoManifesto,
                            tipoNfe,
                            new Documento(dr["CNPJ_EMITENTE"].ToString()),
                            dr["NOME_EMITENTE"].ToString(),
                            dr["IE_EMITENTE"].ToString(),
                            valorNf,
                            dataHora,
                            dr["MSG_RETORNO"].ToString(),
                            dr["ARQUIVO_XML"].ToString(),
                            dr["NSU"].ToString(),
                            new Documento(dr["CPF_CNPJ_DESTINATARIO"].ToString()),
                            dr["NOME_DESTINATARIO"].ToString());

                Nfes.Add(obj);
            }
            return Nfes;
        }
    }
}
