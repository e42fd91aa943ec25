/*
 * Checks the data layer on the SQLite files through services and repositories resolved from a
 * container that DependencyResolver.Resolve fills. Dados supplies that container, random digits
 * with mod 11 check digits for CNPJs and access keys, companies stored through IEmpresaService,
 * and raw SQL against a file in the Banco folder for setup and checks. Rows written by one test
 * stay in the shared files, so tests create new random keys, CNPJs and descriptions and assert on
 * their own rows, mostly by membership, rather than on whole tables.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Unity;
using Xunit;
using Zenroren.Contabil.Integracao.Datas.Repositories;
using Zenroren.MDFe.CrossCutting;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Interfaces;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.Services;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;

namespace Zenroren.Tests
{
    /// <summary>Container filled as the program fills it, and fresh documents for the files the build made.</summary>
    internal static class Dados
    {
        /// <summary>
        /// One instance serves every call, so successive calls continue one sequence instead of
        /// each seeding a new generator.
        /// </summary>
        private static readonly Random Aleatorio = new Random();

        public static UnityContainer Container()
        {
            var container = new UnityContainer();
            DependencyResolver.Resolve(container);
            return container;
        }

        /// <summary>
        /// Each character is '0' plus a value from 0 to 9, so leading zeros can occur; e.g. a count
        /// of 3 might give "047".
        /// </summary>
        public static string Digitos(int quantidade) =>
            new string(Enumerable.Range(0, quantidade).Select(_ => (char)('0' + Aleatorio.Next(10))).ToArray());

        /// <summary>Mod 11 check digit, weights 2..9 from the right (CNPJ and access key alike).</summary>
        public static string ComDigito(string corpo)
        {
            // Weights run 2, 3, ..., 9 from the rightmost digit, then restart at 2. For body
            // "112223330001" the products sum to 102, and 102 % 11 = 3, giving digit 11 - 3 = 8.
            // Repeating on "1122233300018" sums to 120, and 120 % 11 = 10, giving digit 1, so the
            // result is "11222333000181".
            int soma = 0, peso = 2;
            for (int i = corpo.Length - 1; i >= 0; i--, peso = peso == 9 ? 2 : peso + 1)
                soma += (corpo[i] - '0') * peso;
            // A remainder of 0 or 1 yields digit 0, which keeps the appended value to a single
            // digit.
            return corpo + (soma % 11 < 2 ? 0 : 11 - soma % 11);
        }

        /// <summary>
        /// Eight random digits plus "0001", then two check digits, each computed over everything
        /// before it, for 14 digits in all.
        /// </summary>
        public static string Cnpj() => ComDigito(ComDigito(Digitos(8) + "0001"));

        /// <summary>
        /// Builds 43 digits: "352401" (6), a CNPJ (14), the model (2), "001" (3), 9 random, "1" and
        /// 8 random. The check digit then makes 44. This is the layout of ChaveValida in
        /// DomainTests, which ChaveNFe reads as UF, month-year, CNPJ, model, series and number;
        /// callers pass "55" for NF-e keys and "57" for CT-e keys.
        /// </summary>
        public static string Chave(string modelo) => ComDigito("352401" + Cnpj() + modelo + "001" + Digitos(9) + "1" + Digitos(8));

        /// <summary>
        /// A random CNPJ on each call keeps Adicionar from refusing the company as a duplicate
        /// document, which the Empresas test shows it does. The nfe and cte flags go into the
        /// configuration, and the certificate expires a year ahead. The Empresa returned is
        /// whatever Adicionar gives back, so callers check Valid and Id themselves.
        /// </summary>
        public static async Task<Empresa> NovaEmpresa(IEmpresaService servico, ETipoCertificado tipo = ETipoCertificado.A1, bool nfe = true, bool cte = false)
        {
            var configuracao = EmpresaConfiguracao.Factory.Create(false, false, false, ETipoAmbiente.Homologacao, false, nfe, cte, false, 0, 0, "", false, "", "");
            var empresa = Empresa.Factory.Create(Cnpj(), "Empresa Teste", "SP", "1234", "", "senha", tipo, DateTime.Now.AddYears(1), configuracao);
            return await servico.Adicionar(empresa);
        }

        /// <summary>
        /// Opens the named file under the Banco folder, relative to the working directory, and
        /// binds values to $p0, $p1, ... by position. It returns the first column of the first row;
        /// SQLite integers come back as long, which is why callers compare with 1L or cast to long.
        /// </summary>
        public static object Sql(string banco, string sql, params object[] valores)
        {
            using (var conexao = new SqliteConnection($@"Data Source=Banco\\{banco}"))
            using (var comando = conexao.CreateCommand())
            {
                conexao.Open();
                comando.CommandText = sql;
                for (int i = 0; i < valores.Length; i++)
                    comando.Parameters.AddWithValue("$p" + i, valores[i]);
                return comando.ExecuteScalar();
            }
        }
    }

    /// <summary>
    /// The data layer on the SQLite files the build makes from the data project's shipped SQL, through services and
    /// repositories resolved from a container filled by DependencyResolver.Resolve.
    /// </summary>
    public class DataTests
    {
        /// <summary>
        /// Built per test instance, so no registrations carry over between tests.
        /// </summary>
        private readonly UnityContainer container = Dados.Container();

        [Fact]
        public void Container_ResolvesEveryInterfaceTheFormsAsk()
        {
            // Resolve throws for a type the container cannot build, and IsAssignableFrom then
            // checks that the instance implements the requested interface.
            foreach (var tipo in new[] { typeof(IConfiguracaoGeralRepository), typeof(IConfiguracaoGeralServico), typeof(IConfiguracaoTelaRepository),
                typeof(IContaUsuarioRepository), typeof(IContaUsuarioService), typeof(ICteResumidoService), typeof(IEmailConfiguracaoRepository),
                typeof(IEmpresaContabilRepository), typeof(IEmpresaService), typeof(IEnvioEmailXmlService), typeof(IEtiquetaDfeRepository),
                typeof(INfeBuscaManifestoRepository), typeof(INfeResumidaService), typeof(INotificacaoSistemaService), typeof(IRegistroRepository),
                typeof(IVerificacaoWebServiceService), typeof(IVersaoBancoDadosService), typeof(IControleSistemaRetornoRepository) })
                Assert.IsAssignableFrom(tipo, container.Resolve(tipo));
        }

        [Fact]
        public async Task ExecutarScripts_RunsNewerScriptsAndRecordsTheVersion_NothingWhenNoneIsNewer_AndAFailureReachesTheCaller()
        {
            var servico = container.Resolve<IVersaoBancoDadosService>();
            // proxima is one above both the recorded database version and the highest stored
            // script Id, so the new script is newer than anything before it; e.g. version 5 and
            // highest Id 7 give 8.
            var versao = Convert.ToInt32(Dados.Sql("data.db", "SELECT Versao FROM VersaoBancoDados"));
            var proxima = Math.Max(versao, Convert.ToInt32(Dados.Sql("data-versao.db", "SELECT IFNULL(MAX(Id), 0) FROM Versoes"))) + 1;
            // The table name carries the number, so each run creates a table that does not exist
            // yet.
            Dados.Sql("data-versao.db", "INSERT INTO Versoes (Id, DataCadastro, Ativo, Script) VALUES ($p0, $p1, 1, $p2)",
                proxima, DateTime.Now, $"CREATE TABLE ScriptTeste{proxima} (Id INTEGER)");

            await servico.ExecutarScripts();

            // The table's row in sqlite_master shows the script ran.
            Assert.Equal(1L, Dados.Sql("data.db", "SELECT COUNT(*) FROM sqlite_master WHERE name = $p0", "ScriptTeste" + proxima));
            Assert.Equal((long)proxima, Dados.Sql("data.db", "SELECT Versao FROM VersaoBancoDados"));

            // With no newer script, a second run must leave both the version and DataAlteracao
            // unchanged, which shows nothing was written.
            var alteracao = Dados.Sql("data.db", "SELECT DataAlteracao FROM VersaoBancoDados");
            await servico.ExecutarScripts();
            Assert.Equal((long)proxima, Dados.Sql("data.db", "SELECT Versao FROM VersaoBancoDados"));
            Assert.Equal(alteracao, Dados.Sql("data.db", "SELECT DataAlteracao FROM VersaoBancoDados"));

            // A failing script reaches the caller, and the one that ran before it keeps its version.
            Dados.Sql("data-versao.db", "INSERT INTO Versoes (Id, DataCadastro, Ativo, Script) VALUES ($p0, $p1, 1, $p2)",
                proxima + 1, DateTime.Now, $"CREATE TABLE ScriptTeste{proxima + 1} (Id INTEGER)");
            Dados.Sql("data-versao.db", "INSERT INTO Versoes (Id, DataCadastro, Ativo, Script) VALUES ($p0, $p1, 1, $p2)",
                proxima + 2, DateTime.Now, "INSERT INTO TabelaQueNaoExiste (Id) VALUES (1)");
            try
            {
                // Script proxima + 1 runs first and succeeds; proxima + 2 then fails on a missing
                // table.
                await Assert.ThrowsAnyAsync<Exception>(() => servico.ExecutarScripts());
                Assert.Equal((long)proxima + 1, Dados.Sql("data.db", "SELECT Versao FROM VersaoBancoDados"));
            }
            finally
            {
                // Only the failing script is removed. The one that ran stays, since its version is
                // recorded and the earlier run showed that scripts not newer than it are skipped.
                // Left in place, the failing script would stay newer than the version, so later
                // ExecutarScripts calls would hit the same failure.
                Dados.Sql("data-versao.db", "DELETE FROM Versoes WHERE Id = $p0", proxima + 2);
            }
        }

        [Fact]
        public async Task Empresas_AddRefusesADuplicateDocument_AndAreFoundByCertificateType()
        {
            var servico = container.Resolve<IEmpresaService>();
            var a1 = await Dados.NovaEmpresa(servico);
            // a3 has an A3 certificate with CT-e on and NF-e off, the opposite of a1 on each
            // count.
            var a3 = await Dados.NovaEmpresa(servico, ETipoCertificado.A3, nfe: false, cte: true);
            Assert.True(a1.Valid && a1.Id > 0 && a3.Valid && a3.Id > 0);

            // Same document number as a1, so Adicionar must refuse it.
            var copia = Empresa.Factory.Create(a1.Documento.Numero, "Outra", "SP", "1", "", "x", ETipoCertificado.A1, DateTime.Now.AddYears(1), a1.Configuracao);
            Assert.True((await servico.Adicionar(copia)).Invalid);
            // Id stays 0, so the refused company was never stored.
            Assert.Equal(0, copia.Id);
            Assert.Equal(a1.Id, (await servico.ObterPorDocumento(a1.Documento.Numero)).Id);

            // Companies added by other tests can appear in these lists, so only the presence or
            // absence of a1 and a3 is checked.
            Assert.Contains(a1.Id, (await servico.ObterPorCertificadoA1Nfe()).Select(x => x.Id));
            Assert.DoesNotContain(a3.Id, (await servico.ObterPorCertificadoA1Nfe()).Select(x => x.Id));
            Assert.Contains(a3.Id, (await servico.ObterPorCertificadoA3Cte()).Select(x => x.Id));
            Assert.DoesNotContain(a3.Id, (await servico.ObterPorCertificadoA3Nfe()).Select(x => x.Id));

            // After Desativar, ObterTodos no longer lists the company.
            await servico.Desativar(a3.Id);
            Assert.DoesNotContain(a3.Id, (await servico.ObterTodos()).Select(x => x.Id));
        }

        [Fact]
        public async Task NfeResumidas_AddRefusesADuplicateKey()
        {
            var empresa = await Dados.NovaEmpresa(container.Resolve<IEmpresaService>());
            var servico = container.Resolve<INfeResumidaService>();
            var chave = Dados.Chave("55");
            // Every call builds a summary with the same key, so the second Adicionar repeats it.
            NfeResumida Nova() => NfeResumida.Factory.Create(1, empresa.Id, chave, EmitenteNfe.Factory.Create("Emitente", "123"),
                DestinatarioNfe.Factory.Create(empresa.Documento.Numero, "Dest"), DateTime.Now, 10.5m, ESituacaoNFe.Autorizado, ETipoAmbiente.Homologacao, false, false);

            var nfe = await servico.Adicionar(Nova());
            Assert.True(nfe.Valid && nfe.Id > 0);
            Assert.True((await servico.Adicionar(Nova())).Invalid);
            // The company is new, so a count of 1 shows the refused duplicate was not stored.
            Assert.Equal(1, await servico.QtdeNfePorEmpresa(empresa.Id));
        }

        [Fact]
        public async Task CteResumidos_AddRefusesADuplicateKey_AndAreCountedAndPagedPerCompany()
        {
            var empresa = await Dados.NovaEmpresa(container.Resolve<IEmpresaService>(), cte: true);
            var servico = container.Resolve<ICteResumidoService>();
            var chave = Dados.Chave("57");
            // The recipient is given by the company's own CNPJ, with an empty CPF.
            CteResumido Novo() => CteResumido.Factory.Create(1, empresa.Id, 3.00m, new ChaveNFe(chave), new CNPJ(empresa.Documento.Numero), new CPF(""),
                "Transportadora", "123", DateTime.Now, ETipoOperacaoNfe.Entrada, 99.9m, DateTime.Now, 135, ESituacaoNFe.Autorizado, ETipoAmbiente.Homologacao, "", "<cteProc/>");

            var cte = await servico.Adicionar(Novo());
            Assert.True(cte.Valid && cte.Id > 0);
            Assert.True((await servico.Adicionar(Novo())).Invalid);

            Assert.Equal(1, await servico.QtdeCtePorEmpresa(empresa.Id));
            // Page 0 with size 10 holds the company's single CT-e.
            var pagina = Assert.Single(await servico.ObterPorPaginacao(empresa.Id, 0, 10));
            Assert.Equal(chave, pagina.ChaveCte.Chave);
            Assert.Equal("<cteProc/>", (await servico.ObterPorChave(chave)).Xml.Xml);
        }

        [Fact]
        public async Task NfeResumidasSaida_ArePagedByPageNumber()
        {
            var empresa = await Dados.NovaEmpresa(container.Resolve<IEmpresaService>());
            var repositorio = container.Resolve<INfeResumidaSaidaRepository>();
            // Five random keys. The index sets both insert order and date (today minus i days), so
            // chaves[0] is the newest.
            var chaves = Enumerable.Range(0, 5).Select(_ => Dados.Chave("55")).ToList();
            for (int i = 0; i < chaves.Count; i++)
                repositorio.Adicionar(NfeResumidaSaida.Factory.Create(empresa.Id, chaves[i], DateTime.Today.AddDays(-i), 1m, ESituacaoNFe.Autorizado, ETipoAmbiente.Homologacao, "<nfeProc/>"));
            // The rows are committed together through the repository's UnitOfWork before they are
            // read.
            await repositorio.UnitOfWork.Commit();

            // Page numbers start at 0: page 1 of size 2 skips two rows and returns chaves[2] and
            // chaves[3]. That matches both insert order and newest-first date order.
            Assert.Equal(chaves.Skip(2).Take(2), (await repositorio.ObterPorPaginacao(empresa.Id, 1, 2)).Select(x => x.ChaveNfe.Chave));
        }

        [Fact]
        public async Task Etiquetas_AreSavedListedAndSetOnSummaries()
        {
            var etiquetas = container.Resolve<IEtiquetaDfeRepository>();
            // Random digits make the description unique, so ObterPorDescricao finds only this
            // label.
            var descricao = "Etiqueta " + Dados.Digitos(6);
            etiquetas.Adicionar(EtiquetaDfe.Factory.Create(descricao, "Red", "White"));
            // Commit stores the label before the lookups read it.
            await etiquetas.UnitOfWork.Commit();

            var etiqueta = await etiquetas.ObterPorDescricao(descricao);
            var todas = (await etiquetas.ObterTodos()).Select(x => x.Id).ToList();
            Assert.Contains(etiqueta.Id, todas);
            // No listed label has Id 0, so each one came back with its stored Id.
            Assert.DoesNotContain(0, todas);

            var empresa = await Dados.NovaEmpresa(container.Resolve<IEmpresaService>());
            var servico = container.Resolve<INfeResumidaService>();
            var nfe = await servico.Adicionar(NfeResumida.Factory.Create(1, empresa.Id, Dados.Chave("55"), EmitenteNfe.Factory.Create("E", "1"),
                DateTime.Now, 1m, ESituacaoNFe.Autorizado, ETipoAmbiente.Homologacao));
            // DefinirEtiqueta sets the label on the object and DefinirEtiquetaDfe writes it, so
            // the paged read then returns the label together with its description.
            nfe.DefinirEtiqueta(etiqueta.Id);
            await servico.DefinirEtiquetaDfe(nfe);

            var lida = Assert.Single(await servico.ObterPorPaginacao(empresa.Id, 0, 10));
            Assert.Equal(descricao, lida.EtiquetaDfe.Descricao);
        }
    }
}
