namespace Zenroren.MDFe.Domain.Enums
{
    /// <summary>
    /// A1 - Certificado contém chave padrão no pfx
    /// A1Arquivo - Certificado contém chave randimica no pfx
    /// A3 - Certificado montado no computador
    /// A1ByteArray - Certificado armazenado em banco de dados
    /// </summary>
    public enum ETipoCertificado
    {
        /// <summary>
        /// Values are stored as numbers; reordering them changes the meaning of saved data.
        /// </summary>
        A1 = 0, A1Arquivo = 1, A3 = 2, A1ByteArray = 3
    }
}
