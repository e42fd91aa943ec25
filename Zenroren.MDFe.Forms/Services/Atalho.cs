/*
 * Writes a Windows shortcut file through late-bound calls to the WScript.Shell COM object.
 */
using System;

namespace Zenroren.MDFe.Forms.Services
{
    public class Atalho
    {
        /// <summary>
        /// Writes a Windows shortcut (.lnk) through the WScript.Shell object; null arguments are
        /// left unset.
        /// </summary>
        public static void Create(string caminhoAtalho, string caminhoAlvo, string argumentos, string pastaTrabalho, string descricao, string teclaAtalho, string caminhoIcone)
        {
            // Passing true makes GetTypeFromProgID throw when WScript.Shell is not registered, so
            // the failure appears here instead of as a null type.
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
            dynamic atalho = shell.CreateShortcut(caminhoAtalho);
            atalho.TargetPath = caminhoAlvo;
            if (argumentos != null) atalho.Arguments = argumentos;
            if (pastaTrabalho != null) atalho.WorkingDirectory = pastaTrabalho;
            if (descricao != null) atalho.Description = descricao;
            if (teclaAtalho != null) atalho.Hotkey = teclaAtalho;
            if (caminhoIcone != null) atalho.IconLocation = caminhoIcone;
            // CreateShortcut only builds the object in memory, and the .lnk file is written here.
            atalho.Save();
        }
    }
}
