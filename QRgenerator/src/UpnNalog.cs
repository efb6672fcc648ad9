using System;

namespace QRgenerator
{
    /// <summary>
    /// This holds the values for one payment order. The limits in the summaries describe the target
    /// format only. Nothing here enforces them, and Generator cuts only the name, address, place
    /// and purpose fields.
    /// </summary>
    public class UpnNalog
    {
       
        /// <summary>
        /// NOT NULL, Max 34
        /// </summary>
        private string iBANplacnika;

        /// <summary>
        /// Default = false, X
        /// </summary>
        private bool? polog;

        /// <summary>
        /// Default = false, X
        /// </summary>
        private bool? dvig;

        /// <summary>
        /// Max 11
        /// PO NOVEM NULL
        /// </summary>
        private string referencaPlacnika;

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        private string imePlacnika;

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        private string naslovPlacnika;

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        private string krajPlacnika;

        /// <summary>
        /// NOT NULL, 0-9999999999.99
        /// </summary>
        private double? znesek;

        /// <summary>
        /// Default = false, X
        /// </summary>
        private bool? nujno;

        /// <summary>
        /// Max 4 (OPT)
        /// </summary>
        private string kodaNamena;

        /// <summary>
        /// Samo če obstaja KodaNamena, se mora izpolniti, Max 42 (OPT)
        /// </summary>
        private string namenPlacila;

        /// <summary>
        /// FORM DD.MM.YYYY (OPT)
        /// </summary>
        private DateTime? datumPlacila;


        /// <summary>
        /// FORM DD.MM.YYYY (OPT)
        /// </summary>
        private DateTime? rokPlacila;

        /// <summary>
        /// NOT NULL, Max 34
        /// </summary>
        private string iBANprejemnika;

        /// <summary>
        ///NOT NULL, Max 26
        /// PO NOVEM NULL
        /// </summary>
        private string referencaPrejemnika;

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        private string imePrejemnika;

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        private string naslovPrejemnik;

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        private string krajPrejemnika;


        /// <summary>
        /// PO NOVEM NULL
        /// </summary>
        private int? kontrolnaVsota;

        /// <summary>
        /// NOT NULL, Max 34
        /// </summary>
        public string IBANplacnika
        {
            get { return iBANplacnika; }
            set { iBANplacnika = value; }
        }

        /// <summary>
        /// Default = false, X
        /// </summary>
        public bool? Polog
        {
            // A null flag reads as false, so Generator can call .Value without a null check.
            get { return polog ?? false; }
            set { polog = value; }
        }

        /// <summary>
        /// Default = false, X
        /// </summary>
        public bool? Dvig
        {
            // A null flag reads as false, so Generator can call .Value without a null check.
            get { return dvig ?? false; }
            set { dvig = value; }
        }

        /// <summary>
        /// Max 11
        /// </summary>
        public string ReferencaPlacnika
        {
            get { return referencaPlacnika; }
            set { referencaPlacnika = value; }
        }

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        public string ImePlacnika
        {
            get { return imePlacnika; }
            set { imePlacnika = value; }
        }

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        public string NaslovPlacnika
        {
            get { return naslovPlacnika; }
            set { naslovPlacnika = value; }
        }

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        public string KrajPlacnika
        {
            get { return krajPlacnika; }
            set { krajPlacnika = value; }
        }

        /// <summary>
        /// NOT NULL, 0-9999999999.99
        /// </summary>
        public double? Znesek
        {
            // The amount can be null here, and Generator would then throw when it writes the amount.
            // Generator itself always sets it, rounded to 2 places.
            get { return znesek; }
            set { znesek = value; }
        }

        /// <summary>
        /// Default = false, X
        /// </summary>
        public bool? Nujno
        {
            // A null flag reads as false, so Generator can call .Value without a null check.
            get { return nujno ?? false; }
            set { nujno = value; }
        }

        /// <summary>
        /// Max 4 (OPT)
        /// </summary>
        public string KodaNamena
        {
            get { return kodaNamena; }
            set { kodaNamena = value; }
        }

        /// <summary>
        /// Samo če obstaja KodaNamena, se mora izpolniti, Max 42 (OPT)
        /// </summary>
        public string NamenPlacila
        {
            get { return namenPlacila; }
            set { namenPlacila = value; }
        }

       
        /// <summary>
        /// FORM DD.MM.YYYY (OPT) - 
        /// </summary>
        public DateTime? RokPlacila
        {
            get { return rokPlacila; }
            // The default DateTime (01.01.0001) is stored as null, so an unset date prints as an
            // empty field rather than "01.01.0001".
            set { rokPlacila = value == new DateTime() ? null : value; }
        }

       

        /// <summary>
        /// FORM DD.MM.YYYY (OPT)
        /// </summary>
        public DateTime? DatumPlacila
        {
            get { return datumPlacila; }
            // As with RokPlacila, the default DateTime becomes null and prints as an empty field.
            set { datumPlacila = value == new DateTime() ? null : value; }
        }

        /// <summary>
        /// NOT NULL, Max 34
        /// </summary>
        public string IBANprejemnika
        {
            get { return iBANprejemnika; }
            set { iBANprejemnika = value; }
        }

        /// <summary>
        /// NOT NULL, Max 26
        /// </summary>
        public string ReferencaPrejemnika
        {
            get { return referencaPrejemnika; }
            set { referencaPrejemnika = value; }
        }

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        public string ImePrejemnika
        {
            get { return imePrejemnika; }
            set { imePrejemnika = value; }
        }

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        public string NaslovPrejemnik
        {
            get { return naslovPrejemnik; }
            set { naslovPrejemnik = value; }
        }

        /// <summary>
        /// NOT NULL, Max 33
        /// </summary>
        public string KrajPrejemnika
        {
            get { return krajPrejemnika; }
            set { krajPrejemnika = value; }
        }

        public int? KontrolnaVsota
        {
            get { return kontrolnaVsota; }
            set { kontrolnaVsota = value; }
        }
    }
}
