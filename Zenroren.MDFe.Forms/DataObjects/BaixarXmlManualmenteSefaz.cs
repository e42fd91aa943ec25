using System.Windows.Forms;
using Microsoft.Playwright;

namespace Zenroren.MDFe.Forms.DataObjects
{
    public class BaixarXmlManualmenteSefaz
    {
        public BaixarXmlManualmenteSefaz(Form form, string chave, bool primeiraVez)
        {
            // Rotina returns at its first await, so the constructor finishes before the browser
            // opens.
            Rotina(chave, primeiraVez);
        }

        public async void Rotina(string chave, bool primeiraVez)
        {
            // Nothing awaits this call, so a browser that does not start or a page that does not
            // load is reported here instead of escaping to the message loop.
            try
            {
                var playwright = await Playwright.CreateAsync();
                // The browser window is shown, not headless.
                var browser = await playwright.Chromium.LaunchAsync(new BrowserTypeLaunchOptions { Headless = false });
                var page = await browser.NewPageAsync();

                await page.GotoAsync("https://www.nfe.fazenda.gov.br/portal/consultaRecaptcha.aspx?tipoConsulta=resumo&tipoConteudo=7PhJ+gAVw2g=");
                // The relative path puts the screenshot in the process's working directory.
                await page.ScreenshotAsync(new PageScreenshotOptions { Path = "screenshot.png" });
            }
            catch (System.Exception ex)
            {
                ApplicationsObjects.MensagemTelaWindowsForms.Erro(ex.Message);
            }
        }
    }
}
