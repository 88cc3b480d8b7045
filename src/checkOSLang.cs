/*
 * Reads the operating system's install language from the registry, turns it into a short code such
 * as "EN" or "DE", and returns 0 as the exit code when any command-line argument equals that code,
 * otherwise 1. Main runs the loop and repeats the registry read once for every argument.
 * getLangCodes holds the table that maps language identifiers to codes.
 */
using System;

namespace trueOSLang
{
	class checkOSLang
	{
		[STAThread]
		public static int Main(string[] args) 
		{
			// With no arguments the loop never runs, the registry is not read, and Main returns 1.
			int count = args.Length;

			int exitVal=1; // Language not found, returns 1 for denial.

			// exitVal is never set back to 1, so one matching argument is enough; for the
			// arguments "FR EN" on an English system, the second pass sets 0 and the result stays
			// 0.
			for (int i=0; i < count; i++)
			{
				var currentArg = args[i];
                // Declared outside the try so the finally block can reach and close whichever key
                // was opened.
                Microsoft.Win32.RegistryKey nlskey = null;
                try
                {
                    // Checking the OS Language.
                    nlskey = Microsoft.Win32.Registry.LocalMachine;

                    // Reads the active control set; if the key is missing, OpenSubKey returns null
                    // and the following GetValue throws the NullReferenceException caught below.
                    nlskey = nlskey.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Nls\Language");
                    // Only NullReferenceException is caught below, so any other exception from
                    // this read leaves Main instead of being printed.
                    var OSlang = nlskey.GetValue("InstallLanguage").ToString();
                    // Strips every "0000" in the value, so only the language
                    // identifier is left; any value whose text differs from the case labels, even
                    // just in letter case, maps to "0".
                    OSlang = OSlang.Replace("0000", "");
                    // Example: a stored value "00000409" loses its leading "0000", which leaves
                    // "0409", and that maps to "EN".
                    var OSlangCode = getLangCodes(OSlang);
                    
                    // Compare shortcode to shortcode:
                    if (currentArg.Equals(OSlangCode))
                    {
                        exitVal = 0;
                    }
                }catch(NullReferenceException e)
                {
                    // The error is only printed: exitVal keeps its earlier value and the loop goes
                    // on to the next argument.
                    Console.WriteLine("Error: " + e.Message);
                }
                finally
                {
                    // If OpenSubKey returned null, nlskey is null here and nothing is closed.
                    if (nlskey != null) nlskey.Close();
                }

            }	
			return exitVal;
		}
        /// <summary>
        /// Maps identifier text written with lowercase hex letters to a short code by exact match.
        /// Several identifiers share one code, so "0c0a" and "040a" both return "ES". Within each
        /// group the identifiers end in the same two hex digits, such as "09" for English or "07"
        /// for German.
        /// </summary>
        private static string getLangCodes(string lang)
        {
            /* DEFINING THE LANGUAGE CODES:
			Source of documentation: MSDN
			http://msdn.microsoft.com/en-us/library/ee825488(v=cs.20).aspx */

            switch (lang)
            {
                /* Arabic ========================================== */
                case "1401": case "3c01": case "0c01": case "0801": case "2c01":
                case "3401": case "3001": case "1001": case "1801": case "2001":
                case "4001": case "0401": case "2801": case "1c01": case "3801":
                case "2401":
                    return "AR";
                /* Chinese (Simplified) ============================= */
                case "0804":
                    return "CHS";
                /* Chinese (Traditional) ============================ */
                case "0404": case "0c04": case "1404":
                    return "CHT";
                /* Czech ============================================ */
                case "0405": 
                    return "CS"; 
                /* Danish =========================================== */
                case "0406": 
                    return "DA"; 
                /* German ============================================ */
                case "0807": case "0c07": case "1407": case "1007": case "0407": 
                    return "DE"; 
                /* Greek ============================================ */
                case "0408":
                    return "EL"; 
                /* English ============================================ */
                case "0c09": case "2809": case "1009": case "2409": case "1809":
                case "2009": case "1409": case "3409": case "1c09": case "2c09":
                case "0809": case "0409": case "3009":
                    return "EN"; 
                /* Spanish ============================================ */
                case "2c0a": case "400a": case "340a": case "240a": case "140a":
                case "1c0a": case "300a": case "440a": case "100a": case "480a":
                case "080a": case "4c0a": case "180a": case "3c0a": case "280a":
                case "500a": case "0c0a": case "040a": case "380a": case "200a":
                    return "ES"; 
                /* Finnish ============================================ */
                case "040b":
                    return "FI"; 
                /* French ============================================ */
                case "080c": case "0c0c": case "040c": case "140c": case "180c":
                case "100c":
                    return "FR"; 
                /* Hebrew ============================================ */
                case "040d":
                    return "HE"; 
                /* Hungarian ============================================ */
                case "040e":
                    return "HU"; 
                /* Italian ============================================ */
                case "0410": case "0810":
                    return "IT"; 
                /* Japanese ============================================ */
                case "0411":
                    return "JP"; 
                /* Korean ============================================ */
                case "0412":
                    return "KR"; 
                /* Dutch ============================================ */
                case "0813": case "0413":
                    return "NL"; 
                /* Norwegian ============================================ */
                case "0414": case "0814":
                    return "NO"; 
                /* Polish ============================================ */
                case "0415":
                    return "PL"; 
                /* Portuguese (Brazil) ============================================ */
                case "0416":
                    return "PTB"; 
                /* Portuguese (Portugal) ============================================ */
                case "0816":
                    return "PTG"; 
                /* Russian ============================================ */
                case "0419":
                    return "RU"; 
                /* Swedish ============================================ */
                case "081d": case "041d":
                    return "SV"; 
                /* Turkish ============================================ */
                case "041f":
                    return "TR"; 

            }
            // Reached for any text that matches no case label, including an empty string or one
            // with uppercase hex letters.
            return "0"; // Langauge not listed.
        }
    }
}
