/*
 * Carries a success flag, a message, an untyped payload and a record count.
 */
namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class ResultHttp
    {
        public ResultHttp(bool success, string message, object data, int totalRegistros)
        {
            Success = success;
            Message = message;
            Data = data;
            TotalRegistros = totalRegistros;
        }

        public bool Success { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
        /// <summary>
        /// The only constructor overwrites this initializer of 1, so the count is always the value
        /// the caller passed.
        /// </summary>
        public int TotalRegistros { get; set; } = 1;
    }
}
