/*
 * Supplies the ribbon markup to Office through IRibbonExtensibility. GetCustomUI returns the text
 * of an embedded resource found by a case-insensitive name match, or null if none matches. The
 * constructor sets the process-wide TLS protocol, and Ribbon_Load keeps the IRibbonUI handle
 * Office passes in.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;
using System.Net;

namespace ExcelSMS
{
    [ComVisible(true)]
    public class Ribbon : Microsoft.Office.Core.IRibbonExtensibility
    {
        private Microsoft.Office.Core.IRibbonUI ribbon;

        public Ribbon() 
        {
            // ServicePointManager.SecurityProtocol is static, so this assignment replaces the
            // allowed protocols for every later ServicePointManager-based web request in the
            // AppDomain.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        #region IRibbonExtensibility Members

        public string GetCustomUI(string ribbonID)
        {
            // ribbonID is not consulted, so every ribbon type gets the same XML.
            return GetResourceText("ExcelSMS.Ribbon.xml");
        }

        #endregion

        #region Ribbon Callbacks

        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
        }

        #endregion

        #region Helpers

        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                // An ordinal ignore-case compare means a differently cased resource name still
                // matches, and the first match wins.
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            // Reached when no manifest resource matched the requested name.
            return null;
        }

        #endregion
    }
}
