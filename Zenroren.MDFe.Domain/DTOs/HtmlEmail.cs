/*
 * Plain data holder pairing an id and description with HTML text.
 */
namespace Zenroren.MDFe.Domain.DTOs
{
    public class HtmlEmail
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
        public string TextoHtml { get; set; }
    }
}
