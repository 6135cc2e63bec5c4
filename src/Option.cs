namespace DaldaVan
{
    using System;
    using System.Collections.Generic;

	// Represents one item in the drop-down menu
	class Option
	{
		public class URL
		{
			public string m_strURL;
			public string m_strCmdLine = "";	// optional
		}

		public string Description;
		public List<URL> m_URLs = new List<URL>();

		public static List<Option> ReadIni (Dictionary<string, string> ini)
		{
			// Read description and filename of each Option from .INI
			var retval = new List<Option>();
			// Numbers 1 to 20 are scanned; gaps are skipped, so Option1 and Option5 alone give two
			// options.
			for (int i = 1; i <= 20; ++i)
			{
				// Look for option description
				string strOption = "Option" + i.ToString();
				if (ini.ContainsKey(strOption))
				{
					Option opt = new Option();
					opt.Description = ini[strOption];
					// Look for URL and command lines
					for (int j = 0; j <= 20; ++j)
					{
						// Keys read like Option3URL0, plus an optional Option3URL0CmdLine.
						var strURL = strOption + "URL" + j.ToString();
						if (ini.ContainsKey(strURL))
						{
							URL url = new URL();
							url.m_strURL = ini[strURL];
							var strCmdLine = strURL + "CmdLine";
							if (ini.ContainsKey(strCmdLine))
								url.m_strCmdLine = ini[strCmdLine];
							opt.m_URLs.Add(url);
						}
					}
					// One option without URLs fails the whole read.
					if (opt.m_URLs.Count == 0)
						throw new Exception("The option \"" + opt.Description + "\" has no URLs associated with it");
					retval.Add(opt);
				}
			}
			return retval;
		}
	}
}
