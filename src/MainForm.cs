/*
 * Loads XML documents picked in a file dialog or dropped on the window. For each one it extracts
 * the sender, title, creation time, body text and attachment list, then shows them in a grid with
 * a summary panel above it. A batch runs DragDropProcess, then przetwarzaj for each XML file
 * (folders and ZIP archives are expanded first), then zakoncz_przetwarzanie, which rebinds the
 * grid to the shared dokument list. Selecting a row fills the summary labels, and the button
 * column opens that document's attachment folder. Progress and errors go to the Logi buffer, which
 * the log window is given, and a menu item starts an update check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using AutoUpdaterDotNET;

namespace ePuapExtractor
{
	public class MainForm : Form
	{

		/// <summary>
		/// Holds every document parsed since start or since the last clear. Each batch appends to
		/// it, and zakoncz_przetwarzanie rebinds the grid to the whole list, so documents from
		/// earlier batches stay visible.
		/// </summary>
		public List<Dokument> dokument;
		/// <summary>
		/// Shared log buffer that nothing in this form clears; parsing steps, fallbacks and errors
		/// are all appended here.
		/// </summary>
		public StringBuilder Logi;
		private System.Windows.Forms.RichTextBox informacje;
		private System.Windows.Forms.Label tytul;
		private System.Windows.Forms.Label nadawca;
		private System.Windows.Forms.Label utworzony;
		private System.Windows.Forms.Label zalaczniki;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem aplikacjaToolStripMenuItem;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.ToolStripMenuItem muszakeuBlogAutoraToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zamknijToolStripMenuItem;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.ToolStripMenuItem logiAplikacjiToolStripMenuItem;
		public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripMenuItem listaZmianToolStripMenuItem;
		private System.Windows.Forms.Button clearButton;
		private System.Windows.Forms.ToolStripMenuItem sprawdźAktualizacjeToolStripMenuItem;
		public System.Windows.Forms.DataGridView zlacznikiDGV;
		/// <summary>
		/// Root folder for ZIP extraction. Path.GetTempPath already ends in a separator, and each
		/// archive gets its own timestamped subfolder below this.
		/// </summary>
		public string tempDirectory = Path.GetTempPath() + "ePuapExtractor\\";
		private System.ComponentModel.IContainer components = null;

		public MainForm()
		{
			InitializeComponent();
			var version = new Version(System.Windows.Forms.Application.ProductVersion);
			dokument = new List<Dokument>();
			Logi = new StringBuilder();


			zlacznikiDGV.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// On every binding, the last column is set to fill the remaining width while the
			// others size to their content.
			zlacznikiDGV.DataBindingComplete += (o, _) =>
			{
				var dgv = o as DataGridView;
				// A grid with no columns, such as one just cleared, has nothing to size.
				if (dgv.Columns.Count <= 0)
					return;

				dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				dgv.Columns[dgv.ColumnCount - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			};

		}


		public void zakoncz_przetwarzanie()
		{
			// Wraps the current list afresh on each call, so documents added since the previous
			// batch show up.
			BindingList<Dokument> binding = new BindingList<Dokument>(dokument);
			BindingSource bindingSource = new BindingSource(binding, null);
			zlacznikiDGV.DataSource = bindingSource;

			// Added after binding, so it follows the generated columns; an earlier batch's one is
			// removed first. Its button text comes from column.Text because UseColumnTextForButtonValue is set.
			if (zlacznikiDGV.Columns.Contains("btn")) zlacznikiDGV.Columns.Remove("btn");
			DataGridViewButtonColumn column = new DataGridViewButtonColumn();
			zlacznikiDGV.Columns.Add(column);
			column.HeaderText = "Katalog";
			column.Text = "Otwórz katalog załączników";
			column.Name = "btn";
			column.UseColumnTextForButtonValue = true;
			zlacznikiDGV.AutoResizeColumns();
			zlacznikiDGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

		}

		/// <summary>
		/// Parses one file into a Dokument, appends it to dokument and writes its attachments. It
		/// never touches the grid, so callers must end a batch with zakoncz_przetwarzanie.
		/// </summary>
		public void przetwarzaj(string nazwa_pliku_zrodlowego)
		{

			try
			{
				//odczyt informacji
				XmlDocument doc = new XmlDocument();

				// Built on the document's name table before loading. Several prefixes map to the
				// same URI (str and ns2, meta and ns3, inst and ns4, ns and wnio), so each
				// fallback layout below can use its own prefix set.
				XmlNamespaceManager nsMgr = new XmlNamespaceManager(doc.NameTable);

				nsMgr.AddNamespace("ns", "http://crd.gov.pl/wzor/2013/12/12/1410/");
				nsMgr.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig");
				nsMgr.AddNamespace("xades", "http://uri.etsi.org/01903/v1.3.2#");
				nsMgr.AddNamespace("wnio", "http://crd.gov.pl/wzor/2013/12/12/1410/");
				nsMgr.AddNamespace("str", "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/");
				nsMgr.AddNamespace("meta", "http://crd.gov.pl/xml/schematy/meta/2009/11/16/");
				nsMgr.AddNamespace("inst", "http://crd.gov.pl/xml/schematy/instytucja/2009/11/16/");

				nsMgr.AddNamespace("ns1", "http://crd.gov.pl/wzor/2011/06/08/599/");
				nsMgr.AddNamespace("ns2", "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/");
				nsMgr.AddNamespace("ns3", "http://crd.gov.pl/xml/schematy/meta/2009/11/16/");
				nsMgr.AddNamespace("ns4", "http://crd.gov.pl/xml/schematy/instytucja/2009/11/16/");
				nsMgr.AddNamespace("ns5", "http://crd.gov.pl/xml/schematy/adres/2009/11/09/");
				nsMgr.AddNamespace("oso", "http://crd.gov.pl/xml/schematy/osoba/2009/11/16/");

				// Load throws on a missing file or malformed XML, which goes to the outer catch
				// before any Dokument exists.
				doc.Load(nazwa_pliku_zrodlowego);

				Dokument epuapDokument = new Dokument(nazwa_pliku_zrodlowego, this);
				int metoda = 1;
				// Four XPath layouts are tried in turn. SelectSingleNode returns null when nothing
				// matches, so .InnerText throws and control falls to the next layout. Fields set
				// before the failing lookup stay until a later layout overwrites them, and if all
				// four fail the document is still kept with whatever was filled.
				try
				{
					epuapDokument.Nazwa_nadawcy = doc.SelectSingleNode("//wnio:DaneDokumentu/str:Naglowek/meta:Identyfikator/meta:Podmiot/inst:Instytucja/inst:NazwaInstytucji", nsMgr).InnerText;
					epuapDokument.Tytul = doc.SelectSingleNode("//wnio:TrescDokumentu/wnio:Tytul", nsMgr).InnerText;
					epuapDokument.Data_utworzenia = doc.SelectSingleNode("//meta:Data/meta:Czas", nsMgr).InnerText;
					epuapDokument.Informacje = " -- treść -- " + Environment.NewLine;
					epuapDokument.Informacje += doc.SelectSingleNode("//wnio:Informacja", nsMgr).InnerText.Trim();

				}
				catch (Exception)
				{
					/*metoda druga:*/
					Logi.AppendLine("W metodzie pierwszej wystapił błąd.");
					try
					{
						epuapDokument.Nazwa_nadawcy = doc.SelectSingleNode("/ns1:Dokument/ns1:DaneDokumentu/ns2:Nadawcy/ns3:Podmiot/ns4:Instytucja/ns4:NazwaInstytucji", nsMgr).InnerText;
						epuapDokument.Tytul = doc.SelectSingleNode("/ns1:Dokument/ns1:TrescDokumentu/ns1:Tytul", nsMgr).InnerText;
						epuapDokument.Data_utworzenia = doc.SelectSingleNode("/ns1:Dokument/ns1:DaneDokumentu/ns3:Data/ns3:Czas", nsMgr).InnerText;
						epuapDokument.Informacje = " -- treść -- " + Environment.NewLine;
						epuapDokument.Informacje += doc.SelectSingleNode("/ns1:Dokument/ns1:TrescDokumentu/ns1:Informacje/ns1:Informacja", nsMgr).InnerText.Trim();

						metoda = 2;
					}
					catch (Exception ex)
					{
						/*metoda trzecia:*/
						Logi.AppendLine("Metoda druga zawiodła! próba metody trzeciej " + ex.Message);
						try
						{
							epuapDokument.Nazwa_nadawcy = doc.SelectSingleNode("//str:Nadawcy/meta:Podmiot/inst:Instytucja/inst:NazwaInstytucji", nsMgr).InnerText;
							epuapDokument.Tytul = doc.SelectSingleNode("//wnio:TrescDokumentu/wnio:Tytul", nsMgr).InnerText;
							epuapDokument.Data_utworzenia = doc.SelectSingleNode("//wnio:DaneDokumentu/meta:Data/meta:Czas", nsMgr).InnerText;
							epuapDokument.Informacje = " -- treść -- " + Environment.NewLine;
							epuapDokument.Informacje += doc.SelectSingleNode("//wnio:TrescDokumentu/wnio:Informacje/wnio:Informacja", nsMgr).InnerText.Trim();
							metoda = 3;
						}
						catch (Exception)
						{
							Logi.AppendLine("Metoda trzecia zawiodła! dokument ma nieznany format.");
                            /*metoda czwarta:*/
                            try
                            {
                                // Points the wnio prefix at a different template namespace before
                                // these lookups. In this layout the sender comes from a person's
                                // first-name element rather than an institution name.
                                nsMgr.AddNamespace("wnio", "http://crd.gov.pl/wzor/2017/10/24/4566/");
                                epuapDokument.Nazwa_nadawcy = doc.SelectSingleNode("//oso:Imie[1]", nsMgr).InnerText;
                                epuapDokument.Tytul = doc.SelectSingleNode("//wnio:Tytul[1]", nsMgr).InnerText;
                                epuapDokument.Data_utworzenia = doc.SelectSingleNode("//meta:Czas[1]", nsMgr).InnerText;
                                epuapDokument.Informacje = " -- treść -- " + Environment.NewLine;
                                epuapDokument.Informacje += doc.SelectSingleNode("//wnio:Informacja[1]", nsMgr).InnerText.Trim();
                                metoda = 4;
                            }
                            catch (Exception ex4)
                            {
                                Logi.AppendLine("Metoda czwarta zawiodła! dokument ma nieznany format. Napisz do twórcy aplikacji - autor@mail.example  error: " + ex4.Message);
                            }

                        }
					}
				}

				// Added before attachments are read. If attachment parsing throws, the document
				// still appears in the grid, but Zapisz_zalaczniki is not reached.
				dokument.Add(epuapDokument);

				Logi.AppendLine("Próba odczytania załączników.");
				//Odczyt załączników
				var zalacznikiNodes = doc.SelectNodes("//str:Zalaczniki/*", nsMgr);
				// Counts every child element of every attachments element, including entries that
				// are only download references.
				epuapDokument.Liczba_zalacznikow = zalacznikiNodes.Count;
				epuapDokument.Informacje += Environment.NewLine + Environment.NewLine + "-- dostępne załączniki -- " + Environment.NewLine;
				int i = 1;
				foreach (XmlNode node in zalacznikiNodes)
				{
					Zalacznik zalacznik = new Zalacznik();
					// An element without a nazwaPliku attribute throws here and ends this file's
					// processing in the outer catch.
					Logi.AppendLine("Parsowanie załącznika o nazwie " + node.Attributes["nazwaPliku"].InnerText);
					zalacznik.Nazwa_pliku = node.Attributes["nazwaPliku"].InnerText;
					// Takes the text of the first child node. When that text contains
					// file-download it is a reference rather than inline data, and it is shown
					// next to the name.
					zalacznik.Dane_base64 = node.ChildNodes[0].InnerText;
					if (zalacznik.Dane_base64.Contains("file-download"))
						epuapDokument.Informacje +=
							Environment.NewLine + i++ + ". (DO POBRANIA PO ZALOGOWANIU NA EPUAP) " + zalacznik.Nazwa_pliku + ", " + zalacznik.Dane_base64;
					else
						epuapDokument.Informacje += Environment.NewLine + i++ + ". " + zalacznik.Nazwa_pliku;


					epuapDokument.Zalaczniki.Add(zalacznik);
					Logi.AppendLine("Parsowanie - ok");
				}
                /*Zapisywanie załączników na dysk*/
                epuapDokument.Zapisz_zalaczniki();
			}
			catch (Exception ex)
			{
				// Errors are only logged and flagged in the status bar. przetwarzaj returns
				// normally, so the caller goes on with the next file of the batch.
				Logi.AppendLine("Wystąpił błąd z przetwarzaniem pliku [" + nazwa_pliku_zrodlowego + "] - być może jest to plik nieprawidłowy bądź nie wspierany przez te aplikację :(" + Environment.NewLine + " błąd wewnętrzny: " + ex.Message);
				Logi.AppendLine();
				Logi.AppendLine();
				toolStripStatusLabel1.Text = "!! " + DateTime.Now.ToString("G") + ": wystąpił błąd podczas przetwarzania plików! sprawdź w logach (Aplikacja -> Logi)";
			}

		}

		void Button1DragDrop(object sender, DragEventArgs e) { MainForm_DragDrop(sender, e); }

		void Button1DragEnter(object sender, DragEventArgs e) { MainForm_DragEnter(sender, e); }

		void DataGridView1SelectionChanged(object sender, EventArgs e)
		{
			// MultiSelect is off, so this loop runs at most once, and DataBoundItem maps the row
			// back to its Dokument.
			foreach (DataGridViewRow item in zlacznikiDGV.SelectedRows)
			{
				wyswietl(item.DataBoundItem as Dokument);
			}
		}

		private void wyswietl(Dokument dokument)
		{
			tytul.Text = dokument.Tytul;
			nadawca.Text = "nadawca: " + dokument.Nazwa_nadawcy;
			utworzony.Text = "data utworzenia: " + dokument.Data_utworzenia;
			zalaczniki.Text = "liczba załączników: " + dokument.Liczba_zalacznikow;
			informacje.Text = dokument.Informacje;
		}

		void DataGridView1CellContentClick(object sender, DataGridViewCellEventArgs e)
		{

			var senderGrid = (DataGridView)sender;

			// RowIndex is -1 for header clicks, which are ignored, and only button cells open a
			// folder.
			if (senderGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
			{
				(zlacznikiDGV.Rows[e.RowIndex].DataBoundItem as Dokument).otworz_katalog_zalacznikow();
			}
		}

		void InformacjeLinkClicked(object sender, LinkClickedEventArgs e)
		{
			Uri uri;
			// Only absolute http, https and mailto links are passed to the shell; other schemes
			// and relative text are ignored.
			if (Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri)
				&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto))
			{
				System.Diagnostics.Process.Start(uri.AbsoluteUri);
			}
		}


		void ZamknijToolStripMenuItemClick(object sender, EventArgs e)
		{
			Application.Exit();
		}

		void Button1Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			// Multiselect lets one dialog feed several files into a single batch, handled the same
			// way as a drop.
			openFileDialog1.Filter = "ePuap (.XML)|*.XML|Wszystkie pliki (*.*)|*.*";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.Multiselect = true;

			DialogResult result = openFileDialog1.ShowDialog();
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				DragDropProcess(openFileDialog1.FileNames);
			}
		}


		void LogiAplikacjiToolStripMenuItemClick(object sender, EventArgs e)
		{
			Logi Logi_form = new Logi(Logi);
			Logi_form.Show();
		}

		void MainForm_DragDrop(object sender, DragEventArgs e)
		{
			string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
			DragDropProcess(files);
		}

		/// <summary>
		/// Handles one batch and calls zakoncz_przetwarzanie once. The first folder found wins and
		/// every other dropped item is skipped. A ZIP stops the batch after XML files listed before
		/// it. Extension checks ignore case, so ".XML" and ".ZIP" are handled too.
		/// </summary>
		void DragDropProcess(string[] files)
		{
			foreach (var item in files)
			{
				var attributes = File.GetAttributes(item);
				if ((attributes & FileAttributes.Directory) == FileAttributes.Directory)
				{
					// GetFiles without a search option reads only the folder's top level, so XML
					// files in subfolders are not processed.
					files = Directory.GetFiles(item, "*.xml");
					foreach (var item2 in files)
					{
						przetwarzaj(item2);
					}
					zakoncz_przetwarzanie();
					return;
				}
			}
			foreach (var file in files)
			{
				string ext = Path.GetExtension(file);
				if (ext.Equals(".zip", StringComparison.OrdinalIgnoreCase))
				{
					// The timestamp goes down to milliseconds (day-month-year
					// hour-minute-second-millisecond), so each archive gets its own folder and
					// files from earlier extractions are not mixed into this batch.
					string tempDir = tempDirectory + DateTime.Now.ToString("dd-MM-yyyy HH-mm-ss-fff");
					if (!Directory.Exists(tempDir))
						Directory.CreateDirectory(tempDir);
					Unzip(file, tempDir);
					// Only XML files directly in the extraction folder are read, which works
					// because Unzip flattens every entry into it.
					files = Directory.GetFiles(tempDir, "*.xml");
					foreach (var item2 in files)
					{
						przetwarzaj(item2);
					}
					zakoncz_przetwarzanie();
					return;
				}
				else if (ext.Equals(".xml", StringComparison.OrdinalIgnoreCase))
				{
					// Files with any other extension are skipped without a log entry.
					przetwarzaj(file);
				}
			}
			zakoncz_przetwarzanie();

		}

		/// <summary>
		/// Entries are flattened to their file name, so files with the same name in different
		/// archive folders overwrite each other. Entries with an empty Name are directory entries.
		/// Each entry's bytes are copied as they are, so its declared encoding still holds.
		/// </summary>
		void Unzip(string sourceZip, string targetPath)
		{
			using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(sourceZip))
			{
				foreach (ZipArchiveEntry entry in archive.Entries)
				{
					if (string.IsNullOrEmpty(entry.Name))
						continue;
					string filePath = Path.Combine(targetPath, entry.Name);
					entry.ExtractToFile(filePath, true);
				}
			}
		}

		void MainForm_DragEnter(object sender, DragEventArgs e)
		{
			// Only file drops get the Copy effect. Anything else keeps the default None, so
			// DragDrop is not raised for it.
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
				e.Effect = DragDropEffects.Copy;
		}




		private void sprawdźAktualizacjeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// Mandatory is set before Start so any update found is marked as required. An
				// exception from starting the check is discarded.
				AutoUpdater.Mandatory = true;
				AutoUpdater.Start("https://updates.example/epuapextractorapp/ePuapExtractor.xml");
			}
			catch (Exception)
			{
			}
		}

		void AutoUpdater_CheckForUpdateEvent(UpdateInfoEventArgs args) { }
		private void button5_Click(object sender, EventArgs e) { }

		private void button3_Click(object sender, EventArgs e)
		{
			try
			{
				AutoUpdater.Start("https://updates.example/epuapextractorapp/ePuapExtractor.xml");
			}
			catch (Exception)
			{
				throw;
			}
		}

		void clearButton_Click(object sender, EventArgs e)
		{
			// A new list replaces the old one, which the previous BindingList still wraps. The
			// grid's columns, including the button column, are removed here and rebuilt by the
			// next zakoncz_przetwarzanie. The log buffer and extracted files are left as they are.
			dokument = new List<Dokument>();
			informacje.Clear();
			zlacznikiDGV.Columns.Clear();
			zlacznikiDGV.Rows.Clear();

			tytul.Text = "";
			nadawca.Text = "";
			utworzony.Text = "";
			zalaczniki.Text = "";
			informacje.Text = "";

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: both the form and button1 accept drops and route them to the same drag
		/// handlers, and the grid is read-only with single full-row selection.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.button1 = new System.Windows.Forms.Button();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.aplikacjaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.muszakeuBlogAutoraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logiAplikacjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listaZmianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zamknijToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sprawdźAktualizacjeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.zalaczniki = new System.Windows.Forms.Label();
			this.utworzony = new System.Windows.Forms.Label();
			this.nadawca = new System.Windows.Forms.Label();
			this.tytul = new System.Windows.Forms.Label();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.informacje = new System.Windows.Forms.RichTextBox();
			this.zlacznikiDGV = new System.Windows.Forms.DataGridView();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.clearButton = new System.Windows.Forms.Button();
			this.statusStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.zlacznikiDGV)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.AllowDrop = true;
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.button1.Location = new System.Drawing.Point(12, 28);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(141, 119);
			this.button1.TabIndex = 4;
			this.button1.Text = "Wybierz pliki lub przeciągnij je na aplikację";
			this.button1.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			this.button1.DragDrop += new System.Windows.Forms.DragEventHandler(this.Button1DragDrop);
			this.button1.DragEnter += new System.Windows.Forms.DragEventHandler(this.Button1DragEnter);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 522);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1139, 22);
			this.statusStrip1.TabIndex = 6;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(112, 17);
			this.toolStripStatusLabel1.Text = "Brak powiadomień. ";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.aplikacjaToolStripMenuItem,
			this.sprawdźAktualizacjeToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1139, 24);
			this.menuStrip1.TabIndex = 7;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// aplikacjaToolStripMenuItem
			// 
			this.aplikacjaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.muszakeuBlogAutoraToolStripMenuItem,
			this.logiAplikacjiToolStripMenuItem,
			this.listaZmianToolStripMenuItem,
			this.zamknijToolStripMenuItem});
			this.aplikacjaToolStripMenuItem.Name = "aplikacjaToolStripMenuItem";
			this.aplikacjaToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
			this.aplikacjaToolStripMenuItem.Text = "Aplikacja";
			// 
			// muszakeuBlogAutoraToolStripMenuItem
			// 
			this.muszakeuBlogAutoraToolStripMenuItem.Name = "muszakeuBlogAutoraToolStripMenuItem";
			this.muszakeuBlogAutoraToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.muszakeuBlogAutoraToolStripMenuItem.Text = "blog.example - blog autora";
			// 
			// logiAplikacjiToolStripMenuItem
			// 
			this.logiAplikacjiToolStripMenuItem.Name = "logiAplikacjiToolStripMenuItem";
			this.logiAplikacjiToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.logiAplikacjiToolStripMenuItem.Text = "Logi aplikacji";
			this.logiAplikacjiToolStripMenuItem.Click += new System.EventHandler(this.LogiAplikacjiToolStripMenuItemClick);
			// 
			// listaZmianToolStripMenuItem
			// 
			this.listaZmianToolStripMenuItem.Name = "listaZmianToolStripMenuItem";
			this.listaZmianToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.listaZmianToolStripMenuItem.Text = "Lista zmian";
			// 
			// zamknijToolStripMenuItem
			// 
			this.zamknijToolStripMenuItem.Name = "zamknijToolStripMenuItem";
			this.zamknijToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
			this.zamknijToolStripMenuItem.Text = "Zamknij aplikacje";
			this.zamknijToolStripMenuItem.Click += new System.EventHandler(this.ZamknijToolStripMenuItemClick);
			// 
			// sprawdźAktualizacjeToolStripMenuItem
			// 
			this.sprawdźAktualizacjeToolStripMenuItem.Name = "sprawdźAktualizacjeToolStripMenuItem";
			this.sprawdźAktualizacjeToolStripMenuItem.Size = new System.Drawing.Size(127, 20);
			this.sprawdźAktualizacjeToolStripMenuItem.Text = "Sprawdź aktualizacje";
			this.sprawdźAktualizacjeToolStripMenuItem.Click += new System.EventHandler(this.sprawdźAktualizacjeToolStripMenuItem_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.zalaczniki);
			this.groupBox1.Controls.Add(this.utworzony);
			this.groupBox1.Controls.Add(this.nadawca);
			this.groupBox1.Controls.Add(this.tytul);
			this.groupBox1.Location = new System.Drawing.Point(159, 27);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(968, 149);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Podsumowanie wybranego pisma";
			// 
			// zalaczniki
			// 
			this.zalaczniki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.zalaczniki.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.zalaczniki.Location = new System.Drawing.Point(6, 114);
			this.zalaczniki.Name = "zalaczniki";
			this.zalaczniki.Size = new System.Drawing.Size(956, 29);
			this.zalaczniki.TabIndex = 6;
			this.zalaczniki.Text = "liczba załączników";
			// 
			// utworzony
			// 
			this.utworzony.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.utworzony.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.utworzony.Location = new System.Drawing.Point(6, 85);
			this.utworzony.Name = "utworzony";
			this.utworzony.Size = new System.Drawing.Size(956, 61);
			this.utworzony.TabIndex = 7;
			this.utworzony.Text = "utworzony";
			// 
			// nadawca
			// 
			this.nadawca.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.nadawca.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.nadawca.Location = new System.Drawing.Point(6, 56);
			this.nadawca.Name = "nadawca";
			this.nadawca.Size = new System.Drawing.Size(956, 61);
			this.nadawca.TabIndex = 4;
			this.nadawca.Text = "nadawca";
			// 
			// tytul
			// 
			this.tytul.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tytul.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.tytul.Location = new System.Drawing.Point(6, 16);
			this.tytul.Name = "tytul";
			this.tytul.Size = new System.Drawing.Size(956, 61);
			this.tytul.TabIndex = 5;
			this.tytul.Text = "Tytuł";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.splitContainer1.Location = new System.Drawing.Point(0, 191);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.informacje);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.zlacznikiDGV);
			this.splitContainer1.Size = new System.Drawing.Size(1139, 331);
			this.splitContainer1.SplitterDistance = 196;
			this.splitContainer1.TabIndex = 9;
			// 
			// informacje
			// 
			this.informacje.Dock = System.Windows.Forms.DockStyle.Fill;
			this.informacje.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.informacje.Location = new System.Drawing.Point(0, 0);
			this.informacje.Name = "informacje";
			this.informacje.Size = new System.Drawing.Size(1139, 196);
			this.informacje.TabIndex = 2;
			this.informacje.Text = "";
			this.informacje.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.InformacjeLinkClicked);
			// 
			// zlacznikiDGV
			// 
			this.zlacznikiDGV.AllowUserToAddRows = false;
			this.zlacznikiDGV.AllowUserToDeleteRows = false;
			this.zlacznikiDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.zlacznikiDGV.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zlacznikiDGV.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
			this.zlacznikiDGV.Location = new System.Drawing.Point(0, 0);
			this.zlacznikiDGV.MultiSelect = false;
			this.zlacznikiDGV.Name = "zlacznikiDGV";
			this.zlacznikiDGV.ReadOnly = true;
			this.zlacznikiDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.zlacznikiDGV.Size = new System.Drawing.Size(1139, 131);
			this.zlacznikiDGV.TabIndex = 6;
			this.zlacznikiDGV.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView1CellContentClick);
			this.zlacznikiDGV.SelectionChanged += new System.EventHandler(this.DataGridView1SelectionChanged);
			// 
			// clearButton
			// 
			this.clearButton.Location = new System.Drawing.Point(12, 153);
			this.clearButton.Name = "clearButton";
			this.clearButton.Size = new System.Drawing.Size(141, 23);
			this.clearButton.TabIndex = 10;
			this.clearButton.Text = "od nowa, wyczyść";
			this.clearButton.UseVisualStyleBackColor = true;
			this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
			// 
			// MainForm
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1139, 544);
			this.Controls.Add(this.clearButton);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Controls.Add(this.button1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.Text = "ePuapExtractor 1.2.0 (z 24.06.2022 18:00)";
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MainForm_DragEnter);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.zlacznikiDGV)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
