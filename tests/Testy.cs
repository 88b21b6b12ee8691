/*
 * Drives MainForm through xUnit tests. Reflection reaches its private fields and protected event
 * methods to simulate file drops, button clicks, menu items and link clicks. Each test gets a
 * freshly shown form and its own temporary current folder, which Dispose deletes. Input files come
 * from a dane folder beside the test assembly. Parallel runs are disabled because tests share the
 * process-wide current directory, Application.OpenForms and the static update and web-request
 * settings.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ePuapExtractor.Tests
{
	public class Testy : IDisposable
	{
		/// <summary>
		/// xUnit builds a new Testy instance for each test method, so every test starts with an
		/// untouched form.
		/// </summary>
		readonly MainForm forma = new MainForm();
		/// <summary>
		/// The GUID in N format has no hyphens and makes each test folder name unique.
		/// </summary>
		readonly string katalog = Path.Combine(Path.GetTempPath(), "ePuapTesty_" + Guid.NewGuid().ToString("N"));

		public Testy()
		{
			// pisma/ is written relative to the current folder, so each test gets its own.
			Directory.CreateDirectory(katalog);
			Directory.SetCurrentDirectory(katalog);
			// Showing the form puts it in Application.OpenForms and lets a later test check that
			// Visible turns false.
			forma.Show();
		}

		public void Dispose()
		{
			forma.Dispose();
			// The test folder stops being current before it is deleted recursively, together with
			// everything the form wrote into it.
			Directory.SetCurrentDirectory(Path.GetTempPath());
			Directory.Delete(katalog, true);
		}

		static string Dane(string nazwa)
		{
			// Dane("") returns the data folder itself, which the folder-drop test relies on.
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", nazwa);
		}

		static T Pole<T>(object obiekt, string nazwa)
		{
			// With a wrong field name GetField returns null, and the GetValue call then throws
			// NullReferenceException.
			return (T)obiekt.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obiekt);
		}

		static object Wywolaj(object cel, string metoda, params object[] argumenty)
		{
			// Rethrowing the inner exception lets tests assert its real type, such as
			// Win32Exception, but it resets that exception's stack trace.
			try { return cel.GetType().GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cel, argumenty); }
			catch (TargetInvocationException ex) { throw ex.InnerException; }
		}

		// A drop as the desktop makes it: DragEnter must accept a copy, then DragDrop.
		static void Upusc(Control cel, params string[] pliki)
		{
			// Coordinates and key state are zero, and Copy is the only allowed effect. The effect
			// starts as None, so only the control's DragEnter handling can set it to Copy.
			var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, pliki), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
			Wywolaj(cel, "OnDragEnter", e);
			Assert.Equal(DragDropEffects.Copy, e.Effect);
			Wywolaj(cel, "OnDragDrop", e);
		}

		[Fact]
		public void Start_okno_ma_menu_i_obrazek_przycisku()
		{
			Assert.NotNull(Pole<Button>(forma, "button1").Image);
			Assert.NotNull(forma.Icon);
			Assert.Equal("Aplikacja", forma.MainMenuStrip.Items[0].Text);
		}

		[Fact]
		public void Przycisk_otwiera_okno_wyboru_kilku_plikow()
		{
			// The file dialog is modal and blocks PerformClick, so a timer on the same UI thread
			// fills it in 300 ms later and confirms it.
			var zegar = new Timer { Interval = 300 };
			zegar.Tick += (s, e) =>
			{
				zegar.Stop();
				// The most recently opened form is taken to be the file dialog.
				Form okno = Application.OpenForms[Application.OpenForms.Count - 1];
				Control[] kontrolki = new Control[okno.Controls.Count];
				okno.Controls.CopyTo(kontrolki, 0);
				// The path is typed into the dialog's second ComboBox; two quoted paths separated
				// by a space select both files.
				Array.FindAll(kontrolki, k => k is ComboBox)[1].Text = "\"" + Dane("pismo1.xml") + "\" \"" + Dane("pismo2.xml") + "\"";
				((Button)Array.Find(kontrolki, k => k.Text == "Open")).PerformClick();
			};
			zegar.Start();

			Pole<Button>(forma, "button1").PerformClick();

			// PerformClick returns only after the dialog closes, so both chosen files have been
			// read by this point.
			Assert.Equal(2, forma.dokument.Count);
		}

		[Fact]
		public void Upuszczone_pismo_jest_czytane_i_wypisane()
		{
			Upusc(forma, Dane("pismo1.xml"));

			Assert.Single(forma.dokument);
			// The table holds one row for the single document read.
			Assert.Equal(1, forma.zlacznikiDGV.Rows.Count);
		}

		[Fact]
		public void Upuszczenie_na_przycisk_czyta_jak_na_okno()
		{
			Upusc(Pole<Button>(forma, "button1"), Dane("pismo1.xml"));

			Assert.Single(forma.dokument);
		}

		[Theory]
		[InlineData("", 4)]
		[InlineData("pisma.zip", 1)]
		public void Upuszczony_katalog_i_zip_daja_swoje_pliki_xml(string nazwa, int liczba_pism)
		{
			// With an empty name the whole data folder is dropped and 4 documents are expected;
			// the zip yields 1.
			Upusc(forma, Dane(nazwa));

			Assert.Equal(liczba_pism, forma.dokument.Count);
		}

		[Theory]
		[InlineData(1, "Urząd Gminy")]
		[InlineData(2, "Urząd Gminy")]
		[InlineData(3, "Urząd Gminy")]
		[InlineData(4, "Jan")]
		public void Kazdy_z_czterech_ukladow_pisma_jest_czytany(int uklad, string nadawca)
		{
			// These are log fragments left by each failed reading method, in the order the methods
			// are tried. For layout 3, the first two must appear in the log and the last two must
			// not.
			string[] bledy = { "W metodzie pierwszej", "Metoda druga zawiodła", "Metoda trzecia zawiodła", "Metoda czwarta zawiodła" };

			Upusc(forma, Dane("pismo" + uklad + ".xml"));

			Dokument pismo = Assert.Single(forma.dokument);
			Assert.Equal(nadawca, pismo.Nazwa_nadawcy);
			Assert.Equal("Decyzja", pismo.Tytul);
			Assert.Equal("2022-06-24", pismo.Data_utworzenia);
			Assert.StartsWith(" -- treść -- " + Environment.NewLine + "Treść pisma", pismo.Informacje);
			// Each layout is reached only after every earlier one has failed.
			for (int i = 0; i < bledy.Length; i++)
				Assert.Equal(i < uklad - 1, forma.Logi.ToString().Contains(bledy[i]));
		}

		[Fact]
		public void Plik_niebedacy_pismem_jest_zglaszany_a_nastepne_czytane()
		{
			Upusc(forma, Dane("zly.xml"), Dane("pismo2.xml"));

			// The log names the failing file's full path and the status text starts with "!! ",
			// yet the file after it is still read.
			Assert.Contains("Wystąpił błąd z przetwarzaniem pliku [" + Dane("zly.xml") + "]", forma.Logi.ToString());
			Assert.StartsWith("!! ", forma.toolStripStatusLabel1.Text);
			Assert.Equal(Dane("pismo2.xml"), Assert.Single(forma.dokument).Nazwa_pliku_zrodlowego);
		}

		[Fact]
		public void Zalaczniki_sa_zapisane_we_wlasnym_katalogu()
		{
			Upusc(forma, Dane("pismo1.xml"));

			string folder = Assert.Single(forma.dokument).Katalog_zalacznikow;
			Assert.Equal("Przykład", File.ReadAllText(Path.Combine(folder, "decyzja.txt")));
			// An attachment without saved content becomes a .url shortcut whose name begins with
			// "pobierz - ".
			Assert.Contains("URL=https://epuap.example/file-download/123", File.ReadAllText(Path.Combine(folder, "pobierz - skan.pdf.url")));
			// "zly.txt" holds no base64: logged, and the attachments after it are still saved.
			Assert.Contains("ekstrakcją pliku [zly.txt]", forma.Logi.ToString());
			// It is still listed in the document text as the third item, marked as downloadable
			// after logging in.
			Assert.Contains("3. (DO POBRANIA PO ZALOGOWANIU NA EPUAP) skan.pdf", forma.dokument[0].Informacje);
			// "../poza_katalogiem.txt" climbs out of the folder: refused, nothing written beside it.
			Assert.Contains("Nieprawidłowa nazwa pliku", forma.Logi.ToString());
			// pisma must contain only this document's folder, and that folder exactly two files:
			// decyzja.txt and the .url shortcut.
			Assert.Equal(new[] { folder }, Directory.GetFileSystemEntries(Path.Combine(katalog, "pisma")));
			Assert.Equal(2, Directory.GetFiles(folder).Length);
		}

		[Fact]
		public void Wybrany_wiersz_wypelnia_podsumowanie()
		{
			Upusc(forma, Dane("pismo1.xml"), Dane("pismo4.xml"));

			// Making a cell of the second row (pismo4) current must refill the summary labels and
			// text box below the table.
			forma.zlacznikiDGV.CurrentCell = forma.zlacznikiDGV.Rows[1].Cells[0];

			Assert.Equal("nadawca: Jan", Pole<Label>(forma, "nadawca").Text);
			Assert.Equal("liczba załączników: 0", Pole<Label>(forma, "zalaczniki").Text);
			Assert.StartsWith(" -- treść -- ", Pole<RichTextBox>(forma, "informacje").Text);
		}

		[Fact]
		public void Przycisk_w_tabeli_otwiera_katalog_zapisanych_zalacznikow()
		{
			Upusc(forma, Dane("pismo1.xml"));
			// Once the test folder is no longer current, File.Exists passes only if
			// Katalog_zalacznikow does not depend on the current directory.
			Directory.SetCurrentDirectory(Path.GetTempPath());

			Assert.True(File.Exists(Path.Combine(forma.dokument[0].Katalog_zalacznikow, "decyzja.txt")));
			// The button column is found by its name, and row 0 is the only document.
			int przycisk = forma.zlacznikiDGV.Columns["btn"].Index;
			// Mono 6.8 refuses every shell-execute of a folder, so the call ends in its Win32Exception.
			Assert.IsType<Win32Exception>(Record.Exception(() => Wywolaj(forma.zlacznikiDGV, "OnCellContentClick", new DataGridViewCellEventArgs(przycisk, 0))));
		}

		[Fact]
		public void Odnosnik_w_tresci_otwiera_sie_tylko_dla_http_https_i_mailto()
		{
			var informacje = Pole<RichTextBox>(forma, "informacje");

			// A file: link must be ignored without throwing anything.
			Assert.Null(Record.Exception(() => Wywolaj(informacje, "OnLinkClicked", new LinkClickedEventArgs("file:///etc/passwd"))));
			// An allowed link reaches Process.Start, which Mono 6.8 refuses with a Win32Exception.
			Assert.IsType<Win32Exception>(Record.Exception(() => Wywolaj(informacje, "OnLinkClicked", new LinkClickedEventArgs("https://urzad.example/sprawa"))));
		}

		[Fact]
		public void Logi_aplikacji_pokazuja_log()
		{
			Upusc(forma, Dane("pismo2.xml"));

			Pole<ToolStripMenuItem>(forma, "logiAplikacjiToolStripMenuItem").PerformClick();

			Form logi = Application.OpenForms[Application.OpenForms.Count - 1];
			// The log window's only control is its text box, which must hold the whole log text.
			Assert.Equal(forma.Logi.ToString(), logi.Controls[0].Text);
			// The fixture's Dispose frees only the main form, so this window is disposed here.
			logi.Dispose();
		}

		[Fact]
		public void Zamknij_aplikacje_zamyka_okno()
		{
			Pole<ToolStripMenuItem>(forma, "zamknijToolStripMenuItem").PerformClick();

			Assert.False(forma.Visible);
			// Takes the quit message Application.Exit posts, which would end the next test's dialog.
			Application.DoEvents();
		}

		[Fact]
		public void Od_nowa_wyczysc_opróżnia_liste_tabele_i_podsumowanie()
		{
			Upusc(forma, Dane("pismo1.xml"));

			Pole<Button>(forma, "clearButton").PerformClick();

			Assert.Empty(forma.dokument);
			Assert.Equal(0, forma.zlacznikiDGV.Rows.Count);
			Assert.Equal("", Pole<Label>(forma, "tytul").Text);
			Assert.Equal("", Pole<RichTextBox>(forma, "informacje").Text);
		}

		class Serwer_aktualizacji : IWebRequestCreate
		{
			/// <summary>
			/// Holds the address that was requested, so the test can check which URL the update
			/// check asked for.
			/// </summary>
			public Uri Adres;

			public WebRequest Create(Uri uri)
			{
				Adres = uri;
				// Throwing ends the request without touching the network, yet PerformClick in the
				// test is still expected to return normally.
				throw new WebException("Brak sieci w testach.");
			}
		}

		[Fact]
		public void Sprawdz_aktualizacje_pobiera_opis_spod_adresu_programu()
		{
			var serwer = new Serwer_aktualizacji();
			// Every WebRequest under this prefix goes to the recorder, including XmlDocument.Load
			// of such a URL. The registration is process-wide and lasts for later tests.
			WebRequest.RegisterPrefix("https://updates.example/", serwer);

			Pole<ToolStripMenuItem>(forma, "sprawdźAktualizacjeToolStripMenuItem").PerformClick();

			Assert.Equal("https://updates.example/epuapextractorapp/ePuapExtractor.xml", serwer.Adres.AbsoluteUri);
			// Mandatory is static, so it stays set for the rest of the run and means a newer
			// version is offered without a way to decline it.
			Assert.True(AutoUpdater.Mandatory);
		}
	}
}
