/*
 * Builds a QR code bitmap from payer, receiver and amount strings. The inputs are parsed into an
 * UpnNalog, whose receiver fields may then be overwritten with fixed values. The result is laid
 * out as newline-separated text of 19 fields plus a three-digit length total, which ZXing encodes
 * into a square image. The thread culture is switched to de-DE for the parsing and amount
 * formatting, then restored.
 */
using System;
using System.Drawing;
using System.Globalization;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using System.Text.RegularExpressions;

namespace QRgenerator
{
    public class Generator
    { public static bool JeDemo=true;
      /// <summary>
      /// Returns a velikost-by-velikost bitmap; every string argument must be non-null, since each
      /// is read through Length, Trim or a parse, and znesek and any non-empty date must parse
      /// under de-DE or a FormatException reaches the caller.
      /// </summary>
      public  Bitmap UstvariQR(string ibanplacnika,
      string polog,
      string dvig,
      string referencaPlacnika,
      string imePlacnika,
      string naslovPlacnika,
      string krajPlacnika,
      string znesek,
      string datumPlacila,
      string nujno,
      string koda,
      string namenPlacila,
      string rokPlacila,
      string ibanPrejemnika,
      string referencaPrejemnika,
      string imePrejemnika,
      string naslovPrejemnika,
      string krajPrejemnika,
      int velikost=600)
        {
         
            // This changes the calling thread's culture until the finally below puts the caller's
            // back. The de-DE culture makes double.Parse read "12,50" as 12.5 and DateTime.Parse
            // accept day.month.year input.
            var kulturaKlicatelja = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {


                // The three flags become true for any non-empty string, even "0"; empty date
                // strings become null and are later written as empty fields, and the amount is
                // read with a comma decimal, so "12,50" gives 12.5.
                UpnNalog upnInfo = new UpnNalog
                {
                    ImePlacnika = imePlacnika,
                    NaslovPlacnika = naslovPlacnika,
                    KrajPlacnika = krajPlacnika,
                    Znesek = Math.Round(double.Parse(znesek),2),
                    KodaNamena = koda,
                    NamenPlacila = namenPlacila,
                    RokPlacila =rokPlacila.Length>0? DateTime.Parse(rokPlacila):(DateTime?)null,
                    IBANprejemnika = ibanPrejemnika,
                    ReferencaPrejemnika = referencaPrejemnika,
                    ImePrejemnika = imePrejemnika,
                    NaslovPrejemnik = naslovPrejemnika,
                    KrajPrejemnika = krajPrejemnika,

                    IBANplacnika = ibanplacnika,
                    Polog = polog.Length > 0,
                    Dvig = dvig.Length > 0,
                    ReferencaPlacnika = referencaPlacnika,

                    
                    Nujno = nujno.Length > 0,
                    DatumPlacila = datumPlacila.Length>0?DateTime.Parse(datumPlacila):(DateTime?)null,
                    KontrolnaVsota = 0
                };
                // Runs after the object is filled, so the caller's receiver arguments are
                // discarded whenever JeDemo is set.
                if (JeDemo)
                {
                    upnInfo.IBANprejemnika = "SI56020170014356205";
                    upnInfo.ReferencaPrejemnika = "SI00123";
                    upnInfo.ImePrejemnika = "VZOREC d.o.o.";
                    upnInfo.NaslovPrejemnik = "Vzorčna ulica V.";
                    upnInfo.KrajPrejemnika = "666 VZOREC";
                }

                // Each field ends with a newline; names, addresses and places are trimmed and cut
                // to 33 characters, the purpose to 42, and spaces are stripped from IBANs and
                // references. The amount is written in cents without separators: 12.5 formats as
                // "12,50", becomes "1250" and is padded to "00000001250".
                string QRtext = "UPNQR\n" + //0
                    upnInfo.IBANplacnika.Trim().Replace(" ", "") + "\n" + //1
                    (upnInfo.Polog.Value ? "X" : "") + "\n" +//2
                    (upnInfo.Dvig.Value ? "X" : "") + "\n" + //3
                    upnInfo.ReferencaPlacnika.Trim().Replace(" ", "") + "\n" + // 4
                    (upnInfo.ImePlacnika.Trim().Length > 33 ? upnInfo.ImePlacnika.Trim().Substring(0, 33) : upnInfo.ImePlacnika.Trim()) + "\n" +//5
                    (upnInfo.NaslovPlacnika.Trim().Length > 33 ? upnInfo.NaslovPlacnika.Trim().Substring(0, 33) : upnInfo.NaslovPlacnika.Trim()) + "\n" +//6
                    (upnInfo.KrajPlacnika.Trim().Length > 33 ? upnInfo.KrajPlacnika.Trim().Substring(0, 33) : upnInfo.KrajPlacnika.Trim()) + "\n" + //7
                    (upnInfo.Znesek.Value.ToString("F").Replace(",", "").Replace(".", "").PadLeft(11,'0')) + "\n" + //8
                    (upnInfo.DatumPlacila != null ? upnInfo.DatumPlacila.Value.ToString("dd.MM.yyyy") : "") + "\n" + //9
                    (upnInfo.Nujno.Value ? "X" : "") + "\n" +//10
                    upnInfo.KodaNamena.Trim() + "\n" +//11
                    (upnInfo.NamenPlacila.Trim().Length > 42 ? upnInfo.NamenPlacila.Trim().Substring(0, 42) : upnInfo.NamenPlacila.Trim()) + "\n" +//12
                    (upnInfo.RokPlacila != null ? upnInfo.RokPlacila.Value.ToString("dd.MM.yyyy") : "") + "\n" +//13

                    upnInfo.IBANprejemnika.Trim().Replace(" ", "") + "\n" + //14
                    upnInfo.ReferencaPrejemnika.Trim().Replace(" ", "") + "\n" + //15
                    (upnInfo.ImePrejemnika.Trim().Length >33 ? upnInfo.ImePrejemnika.Trim().Substring(0, 33) : upnInfo.ImePrejemnika.Trim()) + "\n" + //16
                    (upnInfo.NaslovPrejemnik.Trim().Length > 33 ? upnInfo.NaslovPrejemnik.Trim().Substring(0, 33) : upnInfo.NaslovPrejemnik.Trim()) + "\n" +//17
                    (upnInfo.KrajPrejemnika.Trim().Length > 33 ? upnInfo.KrajPrejemnika.Trim().Substring(0, 33) : upnInfo.KrajPrejemnika.Trim()) + "\n"; // 18
                int stevec = 0;
                // QRtext ends in a newline, so the split also yields an empty last piece, which
                // adds nothing to the count.
                foreach (string stavek in Regex.Split(QRtext, "\n"))
                {
                    stevec += stavek.Length;
                }
                // Adds the 19 newline characters the split removed, so stevec equals
                // QRtext.Length.
                stevec += 19;
                // Padding keeps the total at three digits, so a length of 87 is written as "087".
                QRtext += stevec.ToString().PadLeft(3, '0') + "\n";//19
                // The text is encoded as ISO-8859-2 at fixed QR version 15 with medium error
                // correction; PureBarcode leaves out any human-readable text around the code.
                var writer = new BarcodeWriter
                {
                    Format = BarcodeFormat.QR_CODE,
                    Options = new QrCodeEncodingOptions
                    {
                        DisableECI = false,
                        CharacterSet = "ISO-8859-2",
                        Width = velikost,
                        Height = velikost,
                        QrVersion=15,
                        ErrorCorrection=ErrorCorrectionLevel.M,
                        PureBarcode=true
                    }
                };
                // The copy is made before the writer's bitmap is disposed, so the caller receives
                // a separate bitmap that it owns and must dispose.
                using (Bitmap qr = writer.Write(QRtext))
                {
                    return new Bitmap(qr);
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace; the catch adds no handling, and the
                // finally still runs.
                throw;

            }
            finally
            {
                // Runs on success and on exception alike, so the caller's culture comes back even
                // when parsing fails.
                System.Threading.Thread.CurrentThread.CurrentCulture = kulturaKlicatelja;
            }


        }
    }
}
