/*
 * Bridges managed code to the native hpitrn.dll, which turns a complete set of driver feature
 * choices into a single string and back again. Callers fill a DriverFeatureValues struct with
 * members of the DGTTuringEnums sets plus EMediaType, pass it by value to EncodeFibonacciManaged,
 * and later pass the resulting string to DecodeFibonacciManaged to rebuild the struct. The
 * struct's field order and 4-byte field width form the binary layout the native side receives, so
 * adding, removing or reordering a field changes that layout. The class holds no state and exposes
 * only static entry points.
 */
using DGTExternal.DGTTuringMedias;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using static DGTExternal.DGTTuringMedias.DGTTuringEnums;

namespace Turing
{
    /// <summary>
    /// This class wraps the DGTTuring dll that encodes and decodes the set of driver feature values into a string
    /// </summary>
    public class TuringWrapper
    {
        /// <summary>
        /// This structure holds all the driver feature values as defined in Turing-DGT.
        /// Each value is marshalled as a 4 byte integer.
        /// </summary>
        public struct DriverFeatureValues
        {
            /// <summary>
            /// The struct has no StructLayout attribute, so C# gives it sequential layout: the 53
            /// fields sit in declaration order at 4 bytes each, 212 bytes in all. AlgorithmVersion
            /// is at offset 0 and FastRendering at offset 208.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public EAlgorithmVersion AlgorithmVersion;

            [MarshalAs(UnmanagedType.I4)]
            public EDriverUI DriverUI;

            [MarshalAs(UnmanagedType.I4)]
            public EPrinterType PrinterType;

            [MarshalAs(UnmanagedType.I4)]
            public EAutorotate Autorotate;

            [MarshalAs(UnmanagedType.I4)]
            public ECollate Collate;

            [MarshalAs(UnmanagedType.I4)]
            public EColorManagement ColorManagement;

            [MarshalAs(UnmanagedType.I4)]
            public EOutputColor OutputColor;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff Croplines;

            [MarshalAs(UnmanagedType.I4)]
            public ECmykColorManagement CmykColorManagement;

            [MarshalAs(UnmanagedType.I4)]
            public ERgbColorManagement RgbColorManagement;

            [MarshalAs(UnmanagedType.I4)]
            public ECutter HorizontalCutter;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff Economode;

            [MarshalAs(UnmanagedType.I4)]
            public EFolderStyle FolderStyle;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff HoldForAttendedMode;

            [MarshalAs(UnmanagedType.I4)]
            public EUserMargin UserMargin;

            [MarshalAs(UnmanagedType.I4)]
            public EMarginsLayout MarginsLayout;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff MaxDetail;

            [MarshalAs(UnmanagedType.I4)]
            public EMirror Mirror;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff MorePasses;

            [MarshalAs(UnmanagedType.I4)]
            public EOrientation Orientation;

            [MarshalAs(UnmanagedType.I4)]
            public EOutputBin OutputBin;

            [MarshalAs(UnmanagedType.I4)]
            public EReverse PageOrder;

            [MarshalAs(UnmanagedType.I4)]
            public EMediaSize MediaSize;

            [MarshalAs(UnmanagedType.I4)]
            public EInputBin InputBin;

            /// <summary>
            /// This type is qualified through DGTTuringMedias rather than reached through the using
            /// static import of DGTTuringEnums. It is still forced to 4 bytes like every other
            /// field.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public DGTTuringMedias.EMediaType MediaType;

            [MarshalAs(UnmanagedType.I4)]
            public EQuality QualityLevel;

            [MarshalAs(UnmanagedType.I4)]
            public EEmulatedPrinter EmulatedPrinter;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff RemoveBlankAreas;

            [MarshalAs(UnmanagedType.I4)]
            public EResolution Resolution;

            [MarshalAs(UnmanagedType.I4)]
            public ERotate Rotate;
            /// <summary>
            /// This attribute applies to Unidirectional below; the blank line does not detach it.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            
            public EOnOff Unidirectional;

            [MarshalAs(UnmanagedType.I4)]
            public EScalingMode ScalingMode;

            [MarshalAs(UnmanagedType.I4)]
            public EAccountId AccountId;

            [MarshalAs(UnmanagedType.I4)]
            public EPrintQualitySettings QualitySettings;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff Copies;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff PinPrinting;

            [MarshalAs(UnmanagedType.I4)]
            public ESystemCustom PinUserName;

            [MarshalAs(UnmanagedType.I4)]
            public ESystemCustom PinJobName;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff Stamping;

            [MarshalAs(UnmanagedType.I4)]
            public EQuickset EQuickset;

            [MarshalAs(UnmanagedType.I4)]
            public EPrivacyLevel PrivacyLevel;

            [MarshalAs(UnmanagedType.I4)]
            public EAlignment Alignment;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff PantoneEmulation;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff VerticalCutter;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff PrintPreview;

            [MarshalAs(UnmanagedType.I4)]
            public EGlossEnhancer GlossEnhancer;

            [MarshalAs(UnmanagedType.I4)]
            public EOsPlatform OsPlatform;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff IsUpdDriver;

            [MarshalAs(UnmanagedType.I4)]
            public ERenderingIntent RenderingIntent;

            [MarshalAs(UnmanagedType.I4)]
            public EOptionsChangedInPrintPreview OptionsChangedInPrintPreview;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff PreserveLineThickness;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff ColorAdjustment;

            [MarshalAs(UnmanagedType.I4)]
            public EOnOff FastRendering;
        };

        /// <summary>
        /// The struct is passed by value, so all 212 bytes are copied into the call. The marshaller
        /// reads the returned pointer as ANSI text, copies it into a managed string, and frees the
        /// native buffer with CoTaskMemFree, so the native side has to allocate the string in a way
        /// that call can release.
        /// </summary>
        [DllImport("hpitrn.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern string EncodeFibonacciManaged(DriverFeatureValues featureValues);

        /// <summary>
        /// No CharSet or CallingConvention is given, so the defaults apply: encodedString is sent
        /// as ANSI text and the platform default convention is used. operationDone is marshalled as
        /// a 4-byte Win32 BOOL and passed by reference, so the caller's variable receives whatever
        /// the native side writes. The struct comes back by value.
        /// </summary>
        [DllImport("hpitrn.dll")]
        public static extern DriverFeatureValues DecodeFibonacciManaged(string encodedString, [MarshalAs(UnmanagedType.Bool)]ref bool operationDone);
    }
}
