/*
 * Pairs a file name with base64 data in plain properties; nothing is validated.
 */
namespace ePuapExtractor
{
	public class Zalacznik
	{
		private string nazwa_pliku;
		private string dane_base64;

		public string Nazwa_pliku { get => nazwa_pliku; set => nazwa_pliku = value; }
		public string Dane_base64 { get => dane_base64; set => dane_base64 = value; }
	}
}
