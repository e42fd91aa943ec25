/*
 * Runs the accounting integration's Firebird repositories against a new database for each test.
 * The constructor creates the database file, builds EMPRESA and NFE_BUSCA_MANIFESTO with an ID
 * generator and trigger, and saves a Config naming the file. Repositories resolved from the
 * container afterwards reach that database, and Dispose drops it. Each test seeds rows, either
 * through Executar with positional parameters or through the repository, then reads them back
 * through the repository interfaces to check filters, ordering and how each field round-trips.
 */
using System;
using System.IO;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using Unity;
using Xunit;
using Zenroren.Contabil.Integracao.DataObjects;
using Zenroren.Contabil.Integracao.Datas.Repositories;
using Zenroren.Contabil.Integracao.Models;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;

namespace Zenroren.Tests
{
    /// <summary>
    /// The accounting integration's repositories against the local Firebird 3 server (.ci/run starts it): each test makes its own
    /// database with the two tables, and points ConfigFile at it through its file, as the program is pointed.
    /// </summary>
    public class ContabilTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own file name; the
        /// GUID in "N" form is 32 hex digits with no hyphens.
        /// </summary>
        internal readonly string banco = Path.Combine(Path.GetTempPath(), "contabil-" + Guid.NewGuid().ToString("N") + ".fdb");
        private readonly string conexao;
        private readonly UnityContainer container = Dados.Container();

        public ContabilTests()
        {
            // DataSource=localhost makes this a server connection, so a Firebird server must be
            // running; UTF8 applies to the text columns.
            conexao = $"DataSource=localhost;Database={banco};User=SYSDBA;Password=masterkey;Charset=UTF8";
            // overwrite: true replaces any file left at the same path.
            FbConnection.CreateDatabase(conexao, overwrite: true);
            Executar(@"CREATE TABLE EMPRESA (ID INTEGER NOT NULL PRIMARY KEY, CODIGO INTEGER NOT NULL, CNPJ VARCHAR(14), CPF VARCHAR(11),
                         RAZAO_SOCIAL VARCHAR(100) NOT NULL, INATIVA SMALLINT DEFAULT 0 NOT NULL)");
            Executar(@"CREATE TABLE NFE_BUSCA_MANIFESTO (ID INTEGER NOT NULL PRIMARY KEY, ID_EMPRESA INTEGER NOT NULL, CHAVE_NFE VARCHAR(44) NOT NULL,
                         SITUACAO_NFE SMALLINT, SITUACAO_MANIFESTO SMALLINT, TIPO_NFE SMALLINT, NOME_EMITENTE VARCHAR(120), IE_EMITENTE VARCHAR(20),
                         VALOR_NF NUMERIC(15,2), DATA_HORA_RECEBIMENTO TIMESTAMP, MSG_RETORNO VARCHAR(255), ARQUIVO_XML BLOB SUB_TYPE TEXT,
                         NSU VARCHAR(20), CPF_CNPJ_DESTINATARIO VARCHAR(14), CNPJ_EMITENTE VARCHAR(14), NOME_DESTINATARIO VARCHAR(120))");
            // The generator and the BEFORE INSERT trigger fill ID only when an insert leaves it
            // null, so such rows get 1, 2, ... in insert order; the manifest test relies on this
            // when it reads ObterPorId(1) and ObterPorId(2).
            Executar("CREATE GENERATOR GEN_NFE_BUSCA_MANIFESTO_ID");
            Executar(@"CREATE TRIGGER NFE_BUSCA_MANIFESTO_BI FOR NFE_BUSCA_MANIFESTO BEFORE INSERT AS
                       BEGIN IF (NEW.ID IS NULL) THEN NEW.ID = GEN_ID(GEN_NFE_BUSCA_MANIFESTO_ID, 1); END");
            // Saved before any test resolves a repository, so every repository built during the
            // test works with this database's path.
            ConfigFile.Salvar(new Config { CaminhoContabilBd = banco });
        }

        public void Dispose()
        {
            // Pooled connections opened by Executar and by the repositories stay attached to the
            // database; clearing the pools first lets DropDatabase remove it.
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(conexao);
        }

        internal void Executar(string sql, params object[] valores)
        {
            using (var fb = new FbConnection(conexao))
            using (var comando = new FbCommand(sql, fb))
            {
                fb.Open();
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("@p" + i, valores[i]);
                comando.ExecuteNonQuery();
            }
        }

        [Fact]
        public void ConfigFile_WrittenOverSeveralLinesIsLoaded()
        {
            // Indented formatting spreads the JSON over several lines, which is the case under
            // test.
            File.WriteAllText("Banco\\ConfigFile.json", JsonConvert.SerializeObject(new Config { CaminhoContabilBd = banco }, Formatting.Indented));
            // Clearing the cached Config means the path the repository uses must come from what
            // Carregar reads.
            ConfigFile.Config = null;

            ConfigFile.Carregar();

            // The new EMPRESA table has no rows, so an empty list is what this test's database
            // yields.
            Assert.Empty(container.Resolve<IEmpresaContabilRepository>().ObterTodos());
        }

        [Fact]
        public void Empresas_ActiveOnesAreFoundByCnpjOrCpfByCodeAndAllInNameOrder()
        {
            const string insert = "INSERT INTO EMPRESA (ID, CODIGO, CNPJ, CPF, RAZAO_SOCIAL, INATIVA) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)";
            // Row 1 has only a CNPJ, row 2 only a CPF, and row 3 a CNPJ but INATIVA = 1.
            Executar(insert, 1, 10, "11222333000181", null, "Beta", 0);
            Executar(insert, 2, 20, null, "52998224725", "Alfa", 0);
            Executar(insert, 3, 30, "11444777000161", null, "Inativa", 1);
            var repositorio = container.Resolve<IEmpresaContabilRepository>();

            Assert.Equal(10, repositorio.ObterPorDocumento(new Documento("11222333000181")).Codigo);
            var porCpf = repositorio.ObterPorDocumento(new Documento("52998224725"));
            Assert.Equal(new object[] { 2, "Alfa", "52998224725" }, new object[] { porCpf.Id, porCpf.Nome, porCpf.Documento.Numero });
            // The inactive company is not returned even though its CNPJ matches.
            Assert.Null(repositorio.ObterPorDocumento(new Documento("11444777000161")));

            Assert.Equal("Beta", repositorio.ObterPorCodigo(10).Nome);
            // Code 30 belongs to the inactive row, so lookup by code leaves it out too.
            Assert.Null(repositorio.ObterPorCodigo(30));
            // The inactive row is left out and names are sorted, so "Alfa" (ID 2) comes before
            // "Beta" (ID 1) despite insert order.
            Assert.Equal(new[] { "Alfa", "Beta" }, repositorio.ObterTodos().Select(x => x.Nome));
            // The overload that takes a database path returns the same order: codes 20, then 10.
            Assert.Equal(new[] { 20, 10 }, repositorio.ObterTodos(banco).Select(x => x.Codigo));
        }

        [Fact]
        public void NfeBuscaManifesto_InsertGetsItsIdFromTheServer_AndIsReadByKeyCompanyAndId()
        {
            var repositorio = container.Resolve<INfeBuscaManifestoRepository>();
            // Whole seconds, so the value still compares equal after the TIMESTAMP round trip.
            var recebida = new DateTime(2024, 1, 15, 10, 30, 0);
            // Every field is fixed except company and key, so the two rows differ only there.
            NfeBuscaManifesto Nova(int empresa, string chave) => new NfeBuscaManifesto(empresa, new ChaveNFe(chave), ESituacaoNFe.Cancelada, EStatusNfe.CienciaOk,
                ETipoOperacaoNfe.Saida, new Documento("11222333000181"), "Emitente", "123", 1234.56m, recebida, "Evento registrado", "<nfeProc/>", "000000000000042",
                new Documento("52998224725"), "Destinatario");
            var chave = Dados.Chave("55");
            repositorio.Incluir(Nova(7, chave));
            // Dados.Chave makes a new random key on each call, so this row's key differs from
            // chave.
            repositorio.Incluir(Nova(8, Dados.Chave("55")));

            var lida = repositorio.ObterPorChave(chave);
            Assert.Equal(new object[] { 7, ESituacaoNFe.Cancelada, EStatusNfe.CienciaOk, ETipoOperacaoNfe.Saida, 1234.56m, recebida, "<nfeProc/>", "000000000000042" },
                new object[] { lida.EmpresaId, lida.SituacaoNfe, lida.StatusManifesto, lida.TipoNfe, lida.ValorNf, lida.DataHoraRecebimento, lida.ArquivoXml, lida.NSU });
            Assert.Equal(new[] { "11222333000181", "52998224725", "Emitente", "Destinatario" },
                new[] { lida.DocumentoEmitente.Numero, lida.DocumentoDestinatario.Numero, lida.NomeEmitente, lida.NomeDestinatario });

            // IDs come from the trigger: the first Incluir got 1 and the second got 2.
            Assert.Equal(chave, repositorio.ObterPorId(1).ChaveNfe.Chave);
            Assert.Equal(8, repositorio.ObterPorId(2).EmpresaId);
            Assert.Equal(chave, Assert.Single(repositorio.ObterPorEmpresaId(7)).ChaveNfe.Chave);
            Assert.Equal(2, repositorio.ObterTodos().Count());
            // A newly made key was never inserted, so the lookup returns null.
            Assert.Null(repositorio.ObterPorChave(Dados.Chave("55")));
        }
    }
}
