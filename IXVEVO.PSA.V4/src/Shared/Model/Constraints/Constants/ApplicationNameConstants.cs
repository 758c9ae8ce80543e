/*
 * Defines short uppercase identifiers for applications as string constants, plus a map from each
 * identifier to a readable display name. The constants are used both on their own and as the keys
 * of that map.
 */
using System.Collections.Generic;

namespace IXVEVO.PSA.V4.Shared.Model.Constraints.Constants
{
	//Use moniker name of applications
    static class ApplicationNameConstants
    {
		public const string Ms_Word = "WINWORD";
		public const string Ms_Excel = "EXCEL";
		public const string Ms_PowerPoint = "POWERPNT";
		public const string Adobe_Photoshop = "PHOTOSHOP";
		public const string Autodesk_DwgTrueView = "DWGVIEWR";
		public const string Autodesk_AutoCAD = "ACAD";
		public const string Adobe_Illustrator = "ILLUSTRATOR";
		public const string PDFPassThroughTestApp = "PDFPASSTHROUGHTESTAPP";
		public const string BluebeamRevu = "REVU";

		/// <summary>
		/// Keyed by the constants above with the default case-sensitive comparer, so a lookup must
		/// use the exact uppercase identifier. The initializer adds each key through Add, so
		/// listing a key twice would throw when the type is first used.
		/// </summary>
		public static readonly Dictionary<string, string> ApplicationNameMap = new Dictionary<string, string>()
		{
			{Ms_Word, "Microsoft Word" },
			{Ms_Excel, "Microsoft Excel" },
			{Ms_PowerPoint, "Microsoft PowerPoint" },
			{Adobe_Photoshop, "Adobe Photoshop" },
			{Autodesk_DwgTrueView, "Autodesk DWG TrueView" },
			{Autodesk_AutoCAD, "Autodesk AutoCAD" },
			{PDFPassThroughTestApp, "PDFPassThroughTestApp"},
			{Adobe_Illustrator, "Adobe Illustrator" },
			{BluebeamRevu, "Bluebeam Revu" }
		};
	}
}
