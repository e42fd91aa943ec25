/*
 * Wraps one open Firebird connection built from the settings in ConfigFile.Config, so
 * ConfigFile.Carregar must have run before any instance is created. Repositories create one
 * context per query. They either run SQL through its two helpers or attach their own parameterized
 * commands to the connection it exposes, and they dispose it to close the connection.
 */
using FirebirdSql.Data.FirebirdClient;
using Zenroren.Contabil.Integracao.DataObjects;
using System;
using System.Data;

namespace Zenroren.Contabil.Integracao.Datas
{
    public class FbContabilContext : IDisposable
    {
        private readonly FbConnection minhaConexao;

        /// <summary>
        /// A null or empty path falls back to Config.CaminhoContabilBd. The connection is opened
        /// here, so a connection failure is thrown from the constructor.
        /// </summary>
        public FbContabilContext(string caminhoContabilBd = null)
        {
            string connectString = "DataSource=" + ConfigFile.Config.Servidor + @"; Database=" + (String.IsNullOrEmpty(caminhoContabilBd) ? ConfigFile.Config.CaminhoContabilBd : caminhoContabilBd)
                + "; UserID=" + ConfigFile.Config.Usuario + "; Password=" + ConfigFile.Config.Senha
                + "; Port=" + ConfigFile.Config.Porta + "; MinPoolSize=3000; MaxPoolSize=5000; ConnectionTimeout = 5000;";

            minhaConexao = new FbConnection(connectString);
            minhaConexao.Open();
        }

        public void ExecutaComando(string strQuery)
        {
            try
            {
                FbCommand fbCommand = new FbCommand()
                {
                    CommandText = strQuery,
                    CommandType = CommandType.Text,
                    Connection = minhaConexao
                };
                fbCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// The reader is returned open and depends on this connection, so it must be read fully
        /// before the context is disposed.
        /// </summary>
        public FbDataReader ExecutaComandoComRetorno(string strQuery)
        {
            try
            {
                FbCommand myCommand = new FbCommand()
                {
                    CommandText = strQuery,
                    Connection = minhaConexao
                };
                return myCommand.ExecuteReader();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public FbConnection ObterConnection()
        {
            return minhaConexao;
        }

        public void Dispose()
        {
            if (minhaConexao.State == ConnectionState.Open)
            {
                minhaConexao.Close();
            }

            GC.SuppressFinalize(this);
        }
    }
}
