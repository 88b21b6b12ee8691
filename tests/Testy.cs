using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ePuapExtractor.Tests
{
	public class Testy : IDisposable
	{
		readonly MainForm forma = new MainForm();
		readonly string katalog = Path.Combine(Path.GetTempPath(), "ePuapTesty_" + Guid.NewGuid().ToString("N"));

		public Testy()
		{
			// pisma/ is written relative to the current folder, so each test gets its own.
			Directory.CreateDirectory(katalog);
			Directory.SetCurrentDirectory(katalog);
			forma.Show();
		}

		public void Dispose()
		{
			forma.Dispose();
			Directory.SetCurrentDirectory(Path.GetTempPath());
			Directory.Delete(katalog, true);
		}

		static string Dane(string nazwa)
		{
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dane", nazwa);
		}

		static object Wywolaj(object cel, string metoda, params object[] argumenty)
		{
			try { return cel.GetType().GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cel, argumenty); }
			catch (TargetInvocationException ex) { throw ex.InnerException; }
		}

		// A drop as the desktop makes it: DragEnter must accept a copy, then DragDrop.
		static void Upusc(Control cel, params string[] pliki)
		{
			var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, pliki), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
			Wywolaj(cel, "OnDragEnter", e);
			Assert.Equal(DragDropEffects.Copy, e.Effect);
			Wywolaj(cel, "OnDragDrop", e);
		}

		[Fact]
		public void Upuszczone_pismo_jest_czytane_i_wypisane()
		{
			Upusc(forma, Dane("pismo1.xml"));

			Dokument pismo = Assert.Single(forma.dokument);
			Assert.Equal("Urząd Gminy", pismo.Nazwa_nadawcy);
			Assert.Equal("Decyzja", pismo.Tytul);
			Assert.Equal(1, forma.zlacznikiDGV.Rows.Count);
		}
	}
}
