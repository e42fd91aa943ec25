using Newtonsoft.Json;
using System;
using System.IO;

namespace Zenroren.Contabil.Integracao.DataObjects
{
    /// <summary>
    /// Classe onde serão armazenadas as informações para conexão ao servidor.
    /// </summary>
    public class ConfigFile
    {
        public static Config Config { get; set; }
        /// <summary>
        /// A relative path, resolved against the process working directory; a missing Banco folder
        /// is created with the file.
        /// </summary>
        private static readonly string _arquivo = "Banco\\ConfigFile.json";

        /// <summary>
        /// Replaces the file completely, then reloads it so Config matches what was written.
        /// </summary>
        public static void Salvar(Config config)
        {
            if (!File.Exists(_arquivo)) {
                CriarArquivo(config);
            } else {
                File.Delete(_arquivo);
                CriarArquivo(config);
            }

            Carregar();
        }

        public static void Carregar()
        {
            try
            {
                // A missing file is created with default values. Salvar calls Carregar again,
                // which then finds the file and loads it.
                if (!File.Exists(_arquivo))
                    Salvar(new Config());

                string json;
                using (StreamReader streamReader = new StreamReader(_arquivo))
                {
                    // The whole file is read, so JSON written over several lines loads too.
                    json = streamReader.ReadToEnd();
                }

                Config = JsonConvert.DeserializeObject<Config>(json);
            }
            catch (Exception)
            {

            }         
        }

        private static void CriarArquivo(Config config)
        {
            string arquivoJson = JsonConvert.SerializeObject(config);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_arquivo)));
            File.WriteAllText(_arquivo, arquivoJson);
        }
    }

    /// <summary>
    /// Defaults used when the JSON file is missing; they match a local Firebird server on port
    /// 3050.
    /// </summary>
    public class Config
    {
        public string Servidor { get; set; } = "localhost";

        public string CaminhoContabilBd { get; set; } = @"C:\ZENROREN\Banco\CONTABIL.FDB";

        public string Porta { get; set; } = "3050";

        public string Usuario { get; set; } = "SYSDBA";

        public string Senha { get; set; } = "masterkey";

        public Config()
        {

        }

        public Config(string servidor, string caminhoContabilBd,
            string porta, string usuario, string senha)
        {
            Servidor = servidor;
            CaminhoContabilBd = caminhoContabilBd;
            Porta = porta;
            Usuario = usuario;
            Senha = senha;
        }

    }
}
