using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace SYVITO.Tests
{
    /// <summary>
    /// Every text key that the code of EvlaRex.Components and SYVITO asks for is in the resources embedded in SYVITO.
    /// Keys are read from the sources: literal keys of GetString/GetStringForQuantity/GetStringEnum
    /// (through a "SYVITO.Tutorial" manager they are tutorial keys; designer managers are skipped),
    /// one key per member of the enums given to GetBindableFromEnum/GetStringEnum/GetString, and the
    /// literal keys of TutorialDialog.NuevoPaso.
    /// </summary>
    public class LanguageKeysTests
    {
        [Fact]
        public void CadaClaveQueUsaElCodigoEstaEnLosRecursos()
        {
            string raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(raiz, "SYVITO.sln")))
                raiz = Path.GetDirectoryName(raiz);

            var todos = Directory.GetFiles(raiz, "*.cs", SearchOption.AllDirectories)
                .Where(f => !Regex.IsMatch(f, @"[\\/](bin|obj|tests)[\\/]")).ToArray();
            var enums = new Dictionary<string, string[]>();
            foreach (var f in todos)
            {
                string s = File.ReadAllText(f);
                foreach (Match e in Regex.Matches(s, @"\benum\s+(\w+)[^{]*\{([^}]*)\}"))
                {
                    string ns = Regex.Match(s, @"namespace\s+([\w.]+)").Groups[1].Value;
                    string cuerpo = Regex.Replace(e.Groups[2].Value, @"//[^\n]*|/\*.*?\*/", "", RegexOptions.Singleline);
                    enums[e.Groups[1].Value] = cuerpo.Split(',').Select(m => m.Split('=')[0].Trim()).Where(m => m.Length > 0)
                        .Select(m => (ns + "." + e.Groups[1].Value).Replace('.', '_').ToLowerInvariant() + "_" + m.ToLowerInvariant()).ToArray();
                }
            }

            var idioma = new HashSet<string>();
            var tutorial = new HashSet<string>();
            foreach (var f in todos.Where(f => Regex.IsMatch(f.Substring(raiz.Length), @"^[\\/](EvlaRex\.Components|SYVITO)[\\/]")))
            {
                string s = Regex.Replace(File.ReadAllText(f), @"//[^\n]*", "");
                foreach (Match m in Regex.Matches(s, @"(?:(\w+)\s*\.\s*)?\b(GetString|GetStringForQuantity|GetStringEnum|GetBindableFromEnum)\s*(?:<\s*(?:\w+\.)*(\w+)\s*>)?\s*\(\s*(?:""([^""]*)""|\(\s*(?:\w+\.)*(\w+)\s*\)|(\w+)\s*[,)]|(?=\)))"))
                {
                    string antes = s.Substring(0, m.Index);
                    var decl = Regex.Matches(antes, @"\b" + m.Groups[1].Value + @"\s*=\s*new\s+([\w.]+)\s*\(([^;]*)").Cast<Match>().LastOrDefault();
                    if (m.Groups[1].Success && decl != null && decl.Groups[1].Value.EndsWith("ComponentResourceManager"))
                        continue;
                    bool esTutorial = (m.Groups[1].Success && decl != null && decl.Groups[2].Value.Contains("SYVITO.Tutorial"))
                        || m.Groups[1].Value == "TutorialResources";
                    if (m.Groups[4].Success)
                    {
                        (esTutorial ? tutorial : idioma).Add(m.Groups[4].Value);
                        continue;
                    }
                    string tipo = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[5].Value;
                    if (m.Groups[6].Success && !m.Groups[3].Success)
                        tipo = Regex.Matches(antes, @"(?:\w+\.)*(\w+)\s+" + m.Groups[6].Value + @"\s*(?:[,)=;]|in\b)").Cast<Match>().Select(d => d.Groups[1].Value).LastOrDefault();
                    if (tipo != null && enums.ContainsKey(tipo))
                        idioma.UnionWith(enums[tipo]);
                }
                foreach (Match m in Regex.Matches(s, @"\bNuevoPaso\s*\(\s*""([^""]*)""\s*,\s*""([^""]*)"""))
                    tutorial.UnionWith(new[] { m.Groups[1].Value, m.Groups[2].Value });
            }

            Assert.Contains("bt_aceptar", idioma);
            Assert.Contains("miretro_salidazona_musicafondo", idioma);
            Assert.Empty(idioma.Except(Claves("SYVITO.Language")).OrderBy(k => k));
            Assert.Empty(tutorial.Except(Claves("SYVITO.Tutorial")).OrderBy(k => k));
        }

        private static IEnumerable<string> Claves(string recurso)
        {
            var rm = new ResourceManager(recurso, typeof(SYVITO.Utiles).Assembly);
            return rm.GetResourceSet(CultureInfo.InvariantCulture, true, false).Cast<DictionaryEntry>().Select(d => (string)d.Key).ToList();
        }
    }
}
