// Stand-in for the Autoupdater.NET.Official package, which the package registry here does not
// serve: only the members that MainForm uses. Start downloads the update description
// (<item><version>…</version><url>…</url></item>), compares its version with the running
// program's and tells the user in a message box; a failed download throws to the caller.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace AutoUpdaterDotNET
{
	public class UpdateInfoEventArgs : EventArgs
	{
	}

	public static class AutoUpdater
	{
		// With Mandatory set the offer of a newer version has no button to decline it.
		public static bool Mandatory;

		public static void Start(string url)
		{
			XmlDocument opis = new XmlDocument();
			opis.Load(url);
			Version nowa = new Version(opis.SelectSingleNode("/item/version").InnerText.Trim());
			string adres = opis.SelectSingleNode("/item/url").InnerText.Trim();
			Version obecna = Assembly.GetEntryAssembly().GetName().Version;
			if (nowa <= obecna)
			{
				MessageBox.Show("Masz najnowszą wersję programu (" + obecna + ").", "Aktualizacja");
				return;
			}
			string tekst = "Dostępna jest nowa wersja " + nowa + " (masz " + obecna + "). Można ją pobrać z adresu:" + Environment.NewLine + adres;
			if (Mandatory)
				MessageBox.Show(tekst, "Aktualizacja", MessageBoxButtons.OK);
			else if (MessageBox.Show(tekst + Environment.NewLine + "Pobrać teraz?", "Aktualizacja", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			Process.Start(adres);
		}
	}
}
