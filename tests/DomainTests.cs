/*
 * Checks the domain value objects and entities without any database: how Documento, CPF and
 * ChaveNFe parse input and check digits, the Senha encryption round trip, and the notifications
 * that Empresa, CteResumido, CteResumidoSaida and EtiquetaDfe raise under the property at fault.
 * Invalid input is expected to mark an object Invalid rather than throw; a malformed Registro code
 * is the exception and does throw. The CT-e tests call Validate before they read Valid or
 * Notifications.
 */
using System;
using System.Linq;
using Xunit;
using Zenroren.MDFe.Domain.Enums;
using Zenroren.MDFe.Domain.Models;
using Zenroren.MDFe.Domain.ValueObjects.Documentos;
using Zenroren.MDFe.Domain.ValueObjects.Segurancas;

namespace Zenroren.Tests
{
    public class DomainTests
    {
        /// <summary>
        /// A 44-digit key whose parts the ChaveNFe test reads: UF and month-year, issuer CNPJ
        /// 11222333000181, model 55, series 001 and number 000000123, followed by further digits
        /// and the check digit 0.
        /// </summary>
        private const string ChaveValida = "35240111222333000181550010000001231123456780";

        [Fact]
        public void Documento_TellsCpfFromCnpj_WithOrWithoutMask()
        {
            // Mask characters are stripped, so Numero keeps only the 14 digits, and
            // NumeroFormatado puts the mask back.
            var cnpj = new Documento("11.222.333/0001-81");
            Assert.True(cnpj.Valid);
            Assert.Equal("11222333000181", cnpj.Numero);
            Assert.Equal("11.222.333/0001-81", cnpj.NumeroFormatado);
            Assert.Equal(ETipoPessoa.Juridica, cnpj.TipoPessoa);

            var cpf = new Documento("52998224725");
            Assert.True(cpf.Valid);
            Assert.Equal("529.982.247-25", cpf.NumeroFormatado);
            Assert.Equal(ETipoPessoa.Fisica, cpf.TipoPessoa);
        }

        [Fact]
        public void Documento_RefusesWrongCheckDigitsRepeatedDigitsAndOtherLengths()
        {
            // Each case differs from a valid form in one way: the last check digit raised by one,
            // all digits equal, 13 digits, or null. Null gives Invalid, not an exception.
            Assert.True(new Documento("11.222.333/0001-82").Invalid);
            Assert.True(new Documento("529.982.247-26").Invalid);
            Assert.True(new Documento("11111111111111").Invalid);
            Assert.True(new Documento("1234567890123").Invalid);
            Assert.True(new Documento(null).Invalid);
        }

        [Fact]
        public void Cpf_WithALetter_IsInvalidInsteadOfThrowing()
        {
            Assert.True(new CPF("5299822472A").Invalid);
        }

        [Fact]
        public void ChaveNFe_ReadsItsPartsFromTheKey()
        {
            var chave = new ChaveNFe(ChaveValida);

            Assert.True(chave.Valid);
            Assert.Equal(EEstado.SP, chave.UF);
            Assert.Equal("2401", chave.MesAnoEmissao);
            // The issuer document is the 14 digits after the first six.
            Assert.Equal("11222333000181", chave.Documento.Numero);
            Assert.Equal(EModeloDocumento.NFe, chave.Modelo);
            Assert.Equal("001", chave.Serie);
            Assert.Equal("000000123", chave.Numero);
            Assert.Equal(ETipoOperacaoNfe.Saida, chave.TipoOperacaoNfe);
            Assert.Equal(ChaveValida, chave.ToString());
        }

        [Fact]
        public void ChaveNFe_RefusesWrongLengthAndWrongCheckDigit()
        {
            // Dropping the first digit leaves 43 characters; replacing the last digit with 1 or
            // with a letter breaks the check digit.
            Assert.True(new ChaveNFe(ChaveValida.Substring(1)).Invalid);
            Assert.True(new ChaveNFe(ChaveValida.Substring(0, 43) + "1").Invalid);
            Assert.True(new ChaveNFe(ChaveValida.Substring(0, 43) + "X").Invalid);
        }

        [Fact]
        public void Senha_IsStoredEncryptedAndReadBack()
        {
            var senha = new Senha("minha senha");

            Assert.True(senha.Valid);
            // The stored form differs from the plain text, and Decriptografada restores the
            // original.
            Assert.NotEqual("minha senha", senha.Criptografada);
            Assert.Equal("minha senha", senha.Decriptografada);
        }

        [Fact]
        public void Empresa_WithBadNameOrUf_GetsNotifications()
        {
            var configuracao = EmpresaConfiguracao.Factory.Create(false, false, false, ETipoAmbiente.Homologacao, false,
                true, false, false, 0, 0, "", false, "", "");

            // "X" is refused as a name and "ZZ" as a UF; the other arguments match the valid case
            // below.
            var empresa = Empresa.Factory.Create("11222333000181", "X", "ZZ", "123", "", "senha",
                ETipoCertificado.A1, DateTime.Now.AddYears(1), configuracao);

            Assert.True(empresa.Invalid);
            Assert.Contains(empresa.Notifications, n => n.Property == "Nome");
            Assert.Contains(empresa.Notifications, n => n.Property == "UF");

            var valida = Empresa.Factory.Create("11222333000181", "Empresa Teste", "SP", "123", "", "senha",
                ETipoCertificado.A1, DateTime.Now.AddYears(1), configuracao);
            // The joined messages become the assertion's failure text, which names what made the
            // company invalid.
            Assert.True(valida.Valid, string.Join("; ", valida.Notifications.Select(n => n.Message)));
        }

        [Fact]
        public void CteResumido_PositiveValueIsValid_ZeroIsNot()
        {
            // Validate is called explicitly before Valid and Notifications are read.
            var cte = Cte(99.9m);
            cte.Validate();
            Assert.True(cte.Valid, string.Join("; ", cte.Notifications.Select(n => n.Message)));

            var zero = Cte(0m);
            zero.Validate();
            Assert.Contains(zero.Notifications, n => n.Property == "ValorNF");
        }

        [Fact]
        public void CteResumido_WithInvalidKeyOrIssuer_IsInvalid()
        {
            // Changing the last digit breaks the key's check digit; the CNPJ ending in 82 has a
            // wrong second check digit.
            var chave = Cte(99.9m, chave: ChaveValida.Substring(0, 43) + "1");
            chave.Validate();
            Assert.True(chave.Invalid);

            // The issuer CNPJ ending in 82 fails its second check digit, so the CT-e summary is
            // invalid.
            var emitente = Cte(99.9m, cnpj: "11222333000182");
            emitente.Validate();
            Assert.True(emitente.Invalid);
        }

        [Fact]
        public void CteResumidoSaida_PositiveValueIsValid_ZeroIsNot()
        {
            var cte = CteResumidoSaida.Factory.Create(1, new ChaveNFe(ChaveValida), DateTime.Now, 99.9m, ESituacaoNFe.Autorizado, ETipoAmbiente.Homologacao, "");
            cte.Validate();
            Assert.True(cte.Valid);

            var zero = CteResumidoSaida.Factory.Create(1, new ChaveNFe(ChaveValida), DateTime.Now, 0m, ESituacaoNFe.Autorizado, ETipoAmbiente.Homologacao, "");
            zero.Validate();
            Assert.Contains(zero.Notifications, n => n.Property == "ValorNF");
        }

        [Fact]
        public void EtiquetaDfe_TooLongTextColor_IsRefusedUnderItsField()
        {
            // The third argument is the text colour, here 101 characters long, and the
            // notification is filed under CorLetra.
            var etiqueta = EtiquetaDfe.Factory.Create("Etiqueta", "Color [Red]", new string('x', 101));

            Assert.Contains(etiqueta.Notifications, n => n.Property == "CorLetra");
        }

        /// <summary>
        /// Uses the valid key and CNPJ unless a test overrides one, so each test varies only the
        /// value, the key or the issuer.
        /// </summary>
        private static CteResumido Cte(decimal valor, string chave = ChaveValida, string cnpj = "11222333000181") =>
            CteResumido.Factory.Create(1, 1, 3.00m, new ChaveNFe(chave), new CNPJ(cnpj), new CPF(""), "Transportadora", "123",
                DateTime.Now, ETipoOperacaoNfe.Entrada, valor, DateTime.Now, 135, ESituacaoNFe.Autorizado, ETipoAmbiente.Homologacao, "", "<cteProc/>");

        [Fact]
        public void Registro_ExpiredOrMalformedCode_IsRefused()
        {
            var registro = new Registro();

            // A code whose month and year (01/2020) are past.
            Assert.True(registro.EstaExplirado("3PcMp2bx"));
            // The expiry date is the last day of the code's month, January 31, 2020.
            Assert.Equal(new DateTime(2020, 1, 31), registro.DataVencimento);

            // A code that decodes to month 00 cannot be read as a date.
            Assert.ThrowsAny<Exception>(() => registro.EstaExplirado("1"));
        }
    }
}
