using System;
using System.Runtime.CompilerServices;

namespace DevExpress.ExpressApp.Utils {
    internal class AssemblyInfo {
		public const string Version = "9.2.6.0";
		public const string FileVersion = "9.2.6.0";
	}
}
