// Stand-in for the outside CURPLib library, which is not in the repository. It was written from
// its callers (bsnNiño.construyeCURP and the four registration screens: registro_ni_o,
// registro_ni_o_um, registro_tutor, registro_tutor_um) and the public rules of the RENAPO
// instructivo for the CURP. Only the members the program calls exist.
//
// Left to the callers on purpose (they post-edit the result by position): the inconvenient-words
// table (PalabrasIncovenientes replaces characters 0-3 afterwards).
// Century: "yy/MM/dd" has no century. The screens only accept children aged 5-19 and tutors aged
// 20-100, so every birth year lies in [this year - 101, this year - 5], a span under 100 years:
// 20yy is used unless it is later than (this year - 5), then 19yy. A four-digit year is used as is.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace CURPLib
{
    public class CURPLib
    {
        private const string Diccionario = "0123456789ABCDEFGHIJKLMNÑOPQRSTUVWXYZ";
        private const string Vocales = "AEIOU";
        private static readonly string[] Particulas =
            { "DA", "DAS", "DE", "DEL", "DER", "DI", "DIE", "DD", "EL", "LA", "LOS", "LAS", "LE", "LES", "MAC", "MC", "VAN", "VON", "Y" };
        private static readonly string[] NombresComunes = { "JOSE", "J", "J.", "MARIA", "MA", "MA.", "M", "M." };

        public CURPLib() { }

        /// <summary>Builds the 18-character CURP. fecNacimiento is "yy/MM/dd" (or "yyyy/MM/dd"),
        /// sexo "H"/"M", entidad the two-letter state code. Never returns null.</summary>
        public string CURPCompleta(string paterno, string materno, string nombre, string fecNacimiento, string sexo, string entidad)
        {
            string p = Palabra(paterno, false), m = Palabra(materno, false), n = Palabra(nombre, true);

            var sb = new StringBuilder(18);
            sb.Append(Inicial(p)).Append(VocalInterna(p)).Append(Inicial(m)).Append(Inicial(n));
            int anio = Fecha(fecNacimiento, out int mes, out int dia);
            sb.Append((anio % 100).ToString("00")).Append(mes.ToString("00")).Append(dia.ToString("00"));
            string s = Normaliza(sexo).Trim();
            sb.Append(s.Length > 0 ? s[0] : 'X');
            sb.Append(Normaliza(entidad).Replace(" ", "").PadRight(2, 'X').Substring(0, 2));
            sb.Append(ConsonanteInterna(p)).Append(ConsonanteInterna(m)).Append(ConsonanteInterna(n));
            sb.Append(anio < 2000 ? '0' : 'A');
            sb.Append(DigitoVerificador(sb.ToString()));
            return sb.ToString();
        }

        /// <summary>Check digit over the first 17 characters: dictionary values times weights 18..2,
        /// 10 - sum % 10, with 10 giving 0.</summary>
        private static char DigitoVerificador(string curp17)
        {
            int suma = 0;
            for (int i = 0; i < 17 && i < curp17.Length; i++)
                suma += Math.Max(0, Diccionario.IndexOf(curp17[i])) * (18 - i);
            int digito = 10 - suma % 10;
            return digito == 10 ? '0' : (char)('0' + digito);
        }

        // Upper case, accents removed, Ñ kept (it is handled per use).
        private static string Normaliza(string texto)
        {
            string t = (texto ?? "").ToUpperInvariant().Replace('Ñ', '\u0001').Normalize(NormalizationForm.FormD);
            var sb = new StringBuilder(t.Length);
            foreach (char c in t)
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark) sb.Append(c);
            return sb.ToString().Normalize(NormalizationForm.FormC).Replace('\u0001', 'Ñ');
        }

        // The word of a surname or name that gives the letters: leading particles (DE LA, DEL, ...)
        // are dropped, and for a given name a first JOSE/MARIA (or J, MA, M) followed by another name.
        // Ñ and any other non-letter become X.
        private static string Palabra(string texto, bool esNombre)
        {
            var palabras = new List<string>(Normaliza(texto).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            if (esNombre && palabras.Count > 1 && NombresComunes.Contains(palabras[0])) palabras.RemoveAt(0);
            while (palabras.Count > 1 && Particulas.Contains(palabras[0])) palabras.RemoveAt(0);
            if (palabras.Count == 0) return "";
            return new string(palabras[0].Select(c => c >= 'A' && c <= 'Z' ? c : 'X').ToArray());
        }

        private static char Inicial(string palabra) => palabra.Length > 0 ? palabra[0] : 'X';

        private static char VocalInterna(string palabra) =>
            palabra.Skip(1).Where(c => Vocales.IndexOf(c) >= 0).DefaultIfEmpty('X').First();

        private static char ConsonanteInterna(string palabra) =>
            palabra.Skip(1).Where(c => Vocales.IndexOf(c) < 0).DefaultIfEmpty('X').First();

        // Returns the full year; "yy/MM/dd" with any separator, or "yyyy/MM/dd", or "yyMMdd".
        private static int Fecha(string texto, out int mes, out int dia)
        {
            string[] partes = new string((texto ?? "").Select(c => char.IsDigit(c) ? c : ' ').ToArray())
                .Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (partes.Length == 1 && partes[0].Length == 6)
                partes = new[] { partes[0].Substring(0, 2), partes[0].Substring(2, 2), partes[0].Substring(4, 2) };
            int anio = partes.Length > 0 ? int.Parse(partes[0]) : 0;
            mes = partes.Length > 1 ? int.Parse(partes[1]) : 0;
            dia = partes.Length > 2 ? int.Parse(partes[2]) : 0;
            if (partes.Length > 0 && partes[0].Length <= 2)
            {
                anio += 2000;
                if (anio > DateTime.Today.Year - 5) anio -= 100;
            }
            return anio;
        }
    }
}
