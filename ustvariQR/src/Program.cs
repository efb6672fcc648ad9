using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using QRgenerator;

namespace ustvariQR
{
    class Program
    {
        static void Main(string[] args)
        {
            // Only two to four arguments are accepted: input path, output path, then an optional
            // image format and an optional size; any other count prints the usage text and exits.
            if (args.Length == 0 || args.Length < 2 || args.Length > 4)
            {
                Console.WriteLine("Primer uporabe: ustvariQR.exe \"vhodna_datoteka.txt\" \"izhodna_datoteka.jpg\"");
                Console.WriteLine("Ali: ustvariQR.exe \"vhodna_datoteka.txt\" \"izhodna_datoteka.jpg\" \"TIP\" \"velikost\"");
                Console.WriteLine("Opcijsko; TIP: jpg (privzeto) ali png, velikost: 700 (privzeto 600)");
                return;
            }
            string[] linesRead;
            try
            {
                // The input is read whole, and each line is used by position as one field.
                linesRead = File.ReadAllLines(args[0]);
            }
            catch
            {
                Console.WriteLine("Napaka pri branju vhodne datoteke");
                return;
            }
            Bitmap slika;
            // Any exception in this block is reported by the one generic message below, such as an
            // input with fewer than eighteen lines or a size argument that int.Parse cannot read.
            try
            {
                Generator qrGenerator = new Generator();
                if (args.Length > 3)
                {
                    int velikost = int.Parse(args[3]);
                    slika = qrGenerator.UstvariQR(linesRead[0], linesRead[1], linesRead[2], linesRead[3], linesRead[4], linesRead[5], linesRead[6], linesRead[7], linesRead[8], linesRead[9], linesRead[10], linesRead[11], linesRead[12], linesRead[13], linesRead[14], linesRead[15], linesRead[16], linesRead[17], velikost);
                }
                else
                {
                    // Without a fourth argument the size falls back to 600.
                    slika = qrGenerator.UstvariQR(linesRead[0], linesRead[1], linesRead[2], linesRead[3], linesRead[4], linesRead[5], linesRead[6], linesRead[7], linesRead[8], linesRead[9], linesRead[10], linesRead[11], linesRead[12], linesRead[13], linesRead[14], linesRead[15], linesRead[16], linesRead[17], 600);
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Napaka pri ustvarjanju QR kode");
                return;
            }
            try
            {
                if (args.Length>2)
                {
                    // The comparison is exact and case-sensitive, so only "png" yields PNG; "PNG",
                    // "jpg" or anything else is saved as JPEG.
                    if (args[2].Equals("png"))
                    {
                        slika.Save(args[1], System.Drawing.Imaging.ImageFormat.Png);
                    }
                    else
                    {
                        slika.Save(args[1], System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                }
                else
                {
                    slika.Save(args[1], System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }
            catch
            {
                // A save failure is only printed; Main returns void, so the process still ends
                // normally.
                Console.WriteLine("Napaka pri shranjevanju izhodne datoteke");
            }
        }
    }
}
