/*
 * Tests the ustvariQR program end to end by invoking its entry point in-process with a generated
 * input file and optional type and size arguments, capturing everything it prints to the console.
 * Each test gets its own temp folder, created in the constructor and deleted in Dispose.
 * Successful runs are checked by decoding the written image with ZXing and comparing the UPN QR
 * text field by field. Failing runs are checked by their printed message and by the output file
 * not existing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Xunit;
using ZXing;

namespace ustvariQR.Tests
{
    /// <summary>
    /// Runs ustvariQR.exe through its own entry point on input files written to a temp folder and
    /// reads the written QR back with ZXing's reader.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own random folder and
        /// tests cannot see each other's files.
        /// </summary>
        private readonly string mapa = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Eighteen input lines, one per field. Spaced account numbers, a padded overlong name, a
        /// comma decimal amount and an overlong purpose exercise the program's normalisation.
        /// </summary>
        private static readonly string[] Nalog =
        {
            "SI56 0201 0001 2345 678", "X", "", "SI00 12345",
            "  Janez Novak Čebelar s predolgim priimkom  ", "Šmartinska cesta 12", "1000 Ljubljana",
            "12,50", "13.12.2026", "X", "OTHR",
            "Plačilo računa za čiščenje stopnišča in dvorišča v decembru", "31.12.2026",
            "SI56 1910 0000 0123 438", "SI12 999", "Podjetje d.o.o.", "Glavna ulica 1", "2000 Maribor"
        };

        public ProgramTests()
        {
            Directory.CreateDirectory(mapa);
        }

        public void Dispose()
        {
            Directory.Delete(mapa, true);
        }

        private string Vhod(params string[] vrstice)
        {
            string pot = Path.Combine(mapa, Path.GetRandomFileName() + ".txt");
            // Written without a byte order mark, so the first line holds only the account number.
            File.WriteAllLines(pot, vrstice, new UTF8Encoding(false));
            return pot;
        }

        private static string Zazeni(params string[] args)
        {
            // Console.Out is swapped for a StringWriter and restored in finally, so a throwing run
            // does not leave later tests writing into the buffer.
            TextWriter prej = Console.Out;
            var izpis = new StringWriter();
            Console.SetOut(izpis);
            try
            {
                // Main takes string[], so the whole args array is passed as the single element of
                // the invoke arguments.
                Assembly.Load("ustvariQR").EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(prej);
            }
            return izpis.ToString();
        }

        private static string Preberi(Bitmap slika)
        {
            return new BarcodeReader().Decode(slika).Text;
        }

        [Fact]
        public void DvaArgumentaZapiseJpegZUpnqrBesedilom()
        {
            string izhod = Path.Combine(mapa, "qr.jpg");
            CultureInfo kultura = CultureInfo.CurrentCulture;
            Assert.Equal("", Zazeni(Vhod(Nalog), izhod));
            // The generator parses under de-DE and must give the caller's culture back.
            Assert.Equal(kultura, CultureInfo.CurrentCulture);

            string besedilo;
            using (var slika = new Bitmap(izhod))
            {
                Assert.Equal(ImageFormat.Jpeg, slika.RawFormat);
                Assert.Equal(new Size(600, 600), slika.Size);
                besedilo = Preberi(slika);
            }
            // Expected normalisation: spaces are stripped from the account and reference, the name
            // is trimmed and cut to 33 characters, and "12,50" becomes 1250 cents zero-padded to
            // 11 digits. The purpose is cut to 42 characters.
            string vsebina = "UPNQR\nSI56020100012345678\nX\n\nSI0012345\n" +
                "Janez Novak Čebelar s predolgim p\nŠmartinska cesta 12\n1000 Ljubljana\n" +
                "00000001250\n13.12.2026\nX\nOTHR\n" +
                "Plačilo računa za čiščenje stopnišča in dv\n31.12.2026\n" +
                "SI56020170014356205\nSI00123\nVZOREC d.o.o.\nVzorčna ulica V.\n666 VZOREC\n";
            // The text ends with the length of everything before it as three digits and a newline.
            Assert.Equal(vsebina + vsebina.Length.ToString("000") + "\n", besedilo);
        }

        [Fact]
        public void TipPngInVelikost()
        {
            string[] brezDatumov = (string[])Nalog.Clone();
            // Input indices 1, 8, 9 and 12 hold the two flags and the two dates. The decoded text
            // starts with "UPNQR", so input line i appears as field i+1.
            brezDatumov[1] = brezDatumov[8] = brezDatumov[9] = brezDatumov[12] = "";
            string izhod = Path.Combine(mapa, "qr.png");
            Assert.Equal("", Zazeni(Vhod(brezDatumov), izhod, "png", "300"));

            using (var slika = new Bitmap(izhod))
            {
                Assert.Equal(ImageFormat.Png, slika.RawFormat);
                Assert.Equal(new Size(300, 300), slika.Size);
                // Empty flag and date lines give empty fields.
                string[] polja = Preberi(slika).Split('\n');
                Assert.Equal("", polja[2]);
                Assert.Equal("", polja[9]);
                Assert.Equal("", polja[10]);
                Assert.Equal("", polja[13]);
            }
        }

        [Fact]
        public void NapacnoSteviloArgumentovIzpiseUporabo()
        {
            string izhod = Path.Combine(mapa, "qr.jpg");
            // One argument and five arguments are both outside the accepted counts.
            foreach (string[] args in new[]
            {
                new[] { Vhod(Nalog) },
                new[] { Vhod(Nalog), izhod, "jpg", "600", "odvec" }
            })
            {
                string[] vrstice = Zazeni(args).TrimEnd().Split('\n');
                Assert.Equal(3, vrstice.Length);
                Assert.StartsWith("Primer uporabe: ustvariQR.exe", vrstice[0]);
                Assert.StartsWith("Ali: ustvariQR.exe", vrstice[1]);
                Assert.StartsWith("Opcijsko; TIP:", vrstice[2]);
                Assert.False(File.Exists(izhod));
            }
        }

        [Fact]
        public void NapakeSeIzpisejo()
        {
            string izhod = Path.Combine(mapa, "qr.jpg");
            Assert.Equal("Napaka pri branju vhodne datoteke",
                Zazeni(Path.Combine(mapa, "ni.txt"), izhod).Trim());

            // Seventeen lines is one field short of the required eighteen.
            string[] kratek = new string[17];
            Array.Copy(Nalog, kratek, 17);
            string[] slabZnesek = (string[])Nalog.Clone();
            slabZnesek[7] = "dvanajst";
            foreach (string[] args in new[]
            {
                new[] { Vhod(kratek), izhod },
                new[] { Vhod(slabZnesek), izhod },
                new[] { Vhod(Nalog), izhod, "png", "velik" }
            })
            {
                Assert.Equal("Napaka pri ustvarjanju QR kode", Zazeni(args).Trim());
            }
            // No failed run may leave a partial image behind.
            Assert.False(File.Exists(izhod));

            // The target folder does not exist, so only the save step fails.
            Assert.Equal("Napaka pri shranjevanju izhodne datoteke",
                Zazeni(Vhod(Nalog), Path.Combine(mapa, "ni", "qr.jpg")).Trim());
        }
    }
}
