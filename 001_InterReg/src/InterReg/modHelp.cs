using System;
using KS.Common;



namespace InterReg
{


    // Hilfedateiverwaltung
    internal sealed class modHelp
    {

        // Die Konstanten für die HTML Help Commands
        public enum HelpCommands
        {
            /// <summary>
            /// These values are sent as the CMD query parameter, so they must match what the help
            /// server expects.
            /// </summary>
            HelpTopics = 1, // Display topic in keyword index
            HelpIndex = 0x3 // Display index
        }


        // Liste der HelpKeys, die in den Windows Form-Funktionen von InterReg hinterlegt sind

        public enum HelpKeys
        {
            /// <summary>
            /// Each value is sent as the KEY parameter. Renumbering would open a different help
            /// topic.
            /// </summary>
            CTX_HelpIndex = 0,
            CTX_GraphSettings = 1,   // F1 in Graph-Bearbeitungsform
            CTX_ImportOptions = 2,   // F1 in Importformoptions
            CTX_IntegralOptions = 3,   // F1 in integral options
            CTX_PlotFunction = 4,   // F1 in Importformtextplotfunction
            CTX_Regression = 5,   // F1 in regression
            CTX_FuncLib = 6,   // F1 The function library
            CTX_Options = 7    // F1 in form options
        }



        // Liefert die aufzurufende URL für den Hilfeserver

        public static string GetHelpURL(HelpKeys cHelpKey)
        {
            // The index gives "?CMD=3". Every other key gives a topic call; for example,
            // CTX_Regression gives "?CMD=1&KEY=5".
            string u;
            if (cHelpKey == HelpKeys.CTX_HelpIndex)
            {
                u = Properties.Resources.C_HelpURL + "?CMD=" + Convert.ToInt32(HelpCommands.HelpIndex);
            }
            else
            {
                u = Properties.Resources.C_HelpURL + "?CMD=" + Convert.ToInt32(HelpCommands.HelpTopics) + "&KEY=" + Convert.ToInt32(cHelpKey);
            }

            return u;
        }


        public static void ShowHelp(HelpKeys cHelpKey)
        {

            string sURL = "";
            sURL = GetHelpURL(cHelpKey);

            Program.OpenURL(sURL);
        }

    }

}
