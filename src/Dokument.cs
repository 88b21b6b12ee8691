/*
 * Holds one source document's metadata and its attachments, and writes the attachments into a new
 * folder under "pisma", relative to the working directory. Zapisz_zalaczniki goes through
 * Zalaczniki in order. It decodes base64 content to files, or writes a .url shortcut when the
 * content holds a download marker. Every target path passes through Sciezka_w_katalogu, which
 * rejects names that resolve outside that folder. Failures go to the owning MainForm's log and
 * status label instead of being thrown, and otworz_katalog_zalacznikow relies on the folder path
 * recorded by a prior save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ePuapExtractor
{
    public class Dokument
    {
        /// <summary>
        /// Used here only to append to the form's log and set its status label text.
        /// </summary>
        private MainForm forma;
        private string nazwa_nadawcy;
        private string tytul;
        private string data_utworzenia;
        /// <summary>
        /// Set from outside; nothing in this class keeps it in step with Zalaczniki.Count.
        /// </summary>
        private int liczba_zalacznikow;
        private List<Zalacznik> zalaczniki;
        private string informacje;
        private string nazwa_pliku_zrodlowego;
        private string katalog_zalacznikow;

        public Dokument(string nazwa_pliku_zrodlowego, MainForm forma)
        {
            this.Nazwa_pliku_zrodlowego = nazwa_pliku_zrodlowego;
            this.Zalaczniki = new List<Zalacznik>();
            this.forma = forma;
        }



        /// <summary>
        /// DisplayName gives bound controls their column or label text, and Browsable(false) hides
        /// Informacje and Nazwa_pliku_zrodlowego from them.
        /// </summary>
        [DisplayName("Nadawca")]
        public string Nazwa_nadawcy { get => nazwa_nadawcy; set => nazwa_nadawcy = value; }
        [DisplayName("Tytuł")]
        public string Tytul { get => tytul; set => tytul = value; }
        public string Data_utworzenia { get => data_utworzenia; set => data_utworzenia = value; }
        [DisplayName("Załączników")]
        public int Liczba_zalacznikow { get => liczba_zalacznikow; set => liczba_zalacznikow = value; }
        public List<Zalacznik> Zalaczniki { get => zalaczniki; set => zalaczniki = value; }
        [Browsable(false)]
        public string Informacje { get => informacje; set => informacje = value; }
        [Browsable(false)]
        public string Nazwa_pliku_zrodlowego { get => nazwa_pliku_zrodlowego; set => nazwa_pliku_zrodlowego = value; }
        public string Katalog_zalacznikow { get => katalog_zalacznikow; set => katalog_zalacznikow = value; }

        public void Zapisz_zalaczniki()
        {
            string currentFileInfo = "";
            try
            {
                // The stamp has one-second resolution, so saving the same source file twice within
                // a second reuses one folder and overwrites same-named files.
                string data = DateTime.Now.ToString("d_M_y-HH_mm_ss");
                string dok_nazwa = Path.GetFileNameWithoutExtension(Nazwa_pliku_zrodlowego);
                data = data + "_" + dok_nazwa;
                // For a source file "abc.xml" the folder is pisma/<stamp>_abc, since only the
                // extension is dropped from the name.
                string katalog_dok = "pisma/" + data;
                if (!Directory.Exists(katalog_dok)) { Directory.CreateDirectory(katalog_dok); }
                // Kept as a full path, so the folder opened later is the one written here.
                this.Katalog_zalacznikow = Path.GetFullPath(katalog_dok);
                foreach (Zalacznik z in Zalaczniki)
                {
                    // Recorded before any work so the outer catch can name the attachment that was
                    // in progress.
                    currentFileInfo = z.Nazwa_pliku;
                    // Such content is treated as a link, not decoded, and becomes the URL line of
                    // a shortcut named "pobierz - <name>.url".
                    if (z.Dane_base64.Contains("file-download"))
                    {
                        forma.Logi.AppendLine("Jeden z plików trzeba będzie pobrać bezpośrednio ze strony e-puap po zalogowaniu, chodzi o plik: " + z.Nazwa_pliku);
                        using (StreamWriter writer = new StreamWriter(Sciezka_w_katalogu(katalog_dok, "pobierz - " + z.Nazwa_pliku + ".url")))
                        {
                            writer.WriteLine("[InternetShortcut]");
                            writer.WriteLine("URL=" + z.Dane_base64);
                            writer.WriteLine("IconIndex=0");
                            writer.WriteLine("IconFile=");
                            writer.Flush();
                        }
                    }
                    else
                    {
                        // A failed write or decode is retried once under a shortened name; if the
                        // retry also fails, it is logged and the next attachment is saved.
                        try { File.WriteAllBytes(Sciezka_w_katalogu(katalog_dok, z.Nazwa_pliku), Convert.FromBase64String(z.Dane_base64)); }
                        catch (Exception)
                        {
                            try
                            {
                                // A file name shorter than 10 characters throws here too.
                                string nowa_nazwa_pliku = z.Nazwa_pliku.Substring(0, 10) + " (skrocono)";
                                // The original extension is kept, e.g. "bardzo_dlugi_wniosek.pdf"
                                // becomes "bardzo_dlu (skrocono).pdf".
                                File.WriteAllBytes(Sciezka_w_katalogu(katalog_dok, nowa_nazwa_pliku + Path.GetExtension(z.Nazwa_pliku)), Convert.FromBase64String(z.Dane_base64));
                            }
                            catch (Exception ex)
                            {
                                forma.Logi.AppendLine("Wystąpił błąd z ekstrakcją pliku [" + currentFileInfo + "] - " + Environment.NewLine + " błąd wewnętrzny: " + ex.Message);
                                forma.toolStripStatusLabel1.Text = "!! " + DateTime.Now.ToString("G") + ": wystąpił błąd podczas przetwarzania plików! sprawdź w logach (Aplikacja -> Logi)";
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // Reached when creating the folder, writing a shortcut or validating a shortcut
                // path fails; the remaining attachments are then not saved.
                forma.Logi.AppendLine("Wystąpił błąd z ekstrakcją pliku [" + currentFileInfo + "] - " + Environment.NewLine +
                    " błąd wewnętrzny: " + ex.Message);
                forma.Logi.AppendLine();
                forma.Logi.AppendLine();
                forma.toolStripStatusLabel1.Text = "!! " + DateTime.Now.ToString("G") + ": wystąpił błąd podczas przetwarzania plików! " +
                     "sprawdź w logach (Aplikacja -> Logi)";
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and requires the file path to start with the folder
        /// path plus a trailing separator, so a sibling such as "pisma/x2" does not pass for
        /// "pisma/x". A name like "..\a.pdf" or a rooted path resolves elsewhere and raises
        /// IOException. The comparison ignores case.
        /// </summary>
        private static string Sciezka_w_katalogu(string katalog, string nazwa)
        {
            string baza = Path.GetFullPath(katalog).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string pelna = Path.GetFullPath(Path.Combine(katalog, nazwa));
            if (!pelna.StartsWith(baza, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException("Nieprawidłowa nazwa pliku: " + nazwa);
            }
            return pelna;
        }

        public void otworz_katalog_zalacznikow()
        {
            // Asks the shell to open the folder in its default viewer; before Zapisz_zalaczniki
            // has set Katalog_zalacznikow, FileName is null and the call throws.
            Process.Start(new ProcessStartInfo()
            {
                FileName = Katalog_zalacznikow,
                UseShellExecute = true,
                Verb = "open"
            });
        }

    }
}
