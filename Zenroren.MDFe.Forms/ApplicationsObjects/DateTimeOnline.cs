/*
 * Gets the current date and time from a web service in the constructor, which blocks until the
 * download finishes. It falls back to the local clock when the reply carries no date.
 */
using System;
using System.Net;
using Newtonsoft.Json;

namespace Zenroren.MDFe.Forms.ApplicationsObjects
{
    public class DateTimeOnline
    {
        public DateTimeOnline()
        {
            var client = new WebClient();
            var json = client.DownloadString("https://geral-api.updates.example/api/v1/utils/obter-data-hora-atual");

            var data = JsonConvert.DeserializeObject<DateTimeOnlineJson>(json);

            // A JSON reply without a DateTime field leaves it at MinValue.
            if (data.DateTime == DateTime.MinValue)
            {
                DateTime = DateTime.Now;
                return;
            }

            DateTime = data.DateTime;
        }

        public DateTime DateTime { get; private set; }
    }

    class DateTimeOnlineJson
    {
        public DateTime DateTime { get; set; }
    }

}
