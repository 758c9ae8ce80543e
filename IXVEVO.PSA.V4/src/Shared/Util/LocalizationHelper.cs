/*
 * Turns a print-setting keyword, given as a namespace URI plus an attribute name, into a resource
 * identifier string taken from a fixed table, or into an empty string when the table has no match.
 * The public lookup asks the private key builder to reduce the namespace to a short prefix by
 * comparing it against four known URIs, then joins prefix, hyphen and attribute into a key such as
 * "psk-Portrait". That key is looked up in a static dictionary shared by every instance and built
 * once, before the first lookup reads it. Per-instance state is limited to two injected
 * collaborators: the string wrapper that performs every namespace comparison and the logger that
 * is called only when a comparison throws.
 */
using System;
using System.Collections.Generic;
using IXVEVO.PSA.V4.Shared.Util.Interfaces;
using RalbeTia;
using PelbeVex.Wrappers.Interfaces;

namespace IXVEVO.PSA.V4.Shared.Util;

/// <summary>
/// Instances keep no per-call state, so one instance can serve any number of lookups, and two
/// instances differ only in the wrapper and logger they were given. The public method returns
/// either a table value or the empty string, never null. The key it builds is never null either,
/// because string concatenation always yields a non-null string, so the dictionary calls cannot
/// throw ArgumentNullException.
/// </summary>
public class LocalizationHelper : ILocalizationHelper
{
    /// <summary>
    /// Used only inside the catch block of the key builder; a lookup whose comparisons succeed
    /// never touches it. If a null logger was injected, that only shows when a comparison throws:
    /// the NullReferenceException raised by the call to E inside the catch block is not caught
    /// again and escapes to the caller of GetIDSWorkAround.
    /// </summary>
    private readonly IPSALogger _logger;
    /// <summary>
    /// Performs every namespace comparison; the class never compares the URIs itself. Each key
    /// build calls its Equals up to four times, in a fixed order, and stops at the first match.
    /// Because these calls sit inside the try block, anything the wrapper throws is logged and
    /// turns the lookup into a miss instead of an exception.
    /// </summary>
    private readonly IStringWrapper _string;

    /// <summary>
    /// Stores both collaborators without checking them, so a bad argument does not fail here but
    /// only at the first lookup. With a null string wrapper, the first Equals call throws
    /// NullReferenceException inside the try block, the exception is logged, and every lookup then
    /// returns the empty string instead of an identifier.
    /// </summary>
    public LocalizationHelper(IPSALogger logger, IStringWrapper s)
    {
        _logger = logger;
        _string = s;
    }
    /// <summary>
    /// Composes the key from both arguments and returns the table value, or "" when the key is
    /// absent. Example: the fourth URI with "Roll1" gives "psk12-Roll1" and returns
    /// "IDS_LFP_ROLL1". An unrecognised namespace such as "urn:x" with "Tray1" gives "hp-Tray1" and
    /// returns "IDS_TRAY1". The dictionary uses the default string comparer, which is ordinal and
    /// case-sensitive, so "tray1" gives "hp-tray1" and returns "".
    /// </summary>
    public string GetIDSWorkAround(string nameSpace, string attribute)
    {
        // The key is composed here and composed again for the indexer below. The indexer avoids
        // KeyNotFoundException only because the second call produces the same key as the first.
        // That holds as long as the wrapper gives the same answers for the same inputs. If a
        // comparison throws here, the key becomes "-" plus the attribute, this test fails, and the
        // method returns without building the key a second time.
        if (StringDictionary.ContainsKey(PdrHpNamespaceWithAttribute(nameSpace, attribute)))
        {
            // Every value in the table is a non-empty identifier, so a caller can tell a hit from
            // a miss just by checking for the empty string. The mapping cannot be reversed,
            // because many keys share a value. For example, "psk-Off", "hp-Off", "hp-Disabled" and
            // "psk-Uncollated" all return "IDS_OFF", and "hp-vellum" and "hp-LFP_Vellum" both
            // return "IDS_VELLUM".
            return StringDictionary[PdrHpNamespaceWithAttribute(nameSpace, attribute)];
        }

        // Reached on any miss: an attribute the table lacks under the chosen prefix, an attribute
        // that differs only in letter case, or a comparison that threw. A null attribute also
        // lands here, because it composes a key such as "hp-" that is not in the table. The empty
        // string therefore means that no identifier was found, without saying why.
        return "";
    }
    /// <summary>
    /// Builds the lookup key as prefix, hyphen and attribute. It picks the prefix by testing the
    /// namespace against four URIs in a fixed order, and the first equal one wins. Any namespace
    /// that none of the tests accepts gets "hp". The attribute is appended exactly as given,
    /// without trimming or case folding. So "Tray1 " with a trailing space yields "hp-Tray1 ",
    /// which matches no entry, and the lookup returns "".
    /// </summary>
    private string PdrHpNamespaceWithAttribute(string nameSpace, string attribute)
    {
        // The empty start value survives only if a comparison throws, because each branch assigns
        // its prefix only after its own test has succeeded. The key then becomes "-" plus the
        // attribute, for example "-Tray1". No table key begins with a hyphen, since every key
        // starts with prefix text, so such a key always misses.
        string nameSpaceNewValue = "";
        // Only the comparisons are guarded. The concatenation at the end sits outside the try
        // block and always runs, so the method returns a key even when the wrapper fails.
        // Exceptions from the wrapper never reach GetIDSWorkAround; a throwing logger is the only
        // way this method can throw.
        try
        {
            // CurrentCulture, as passed here, is a case-sensitive comparison. A namespace that
            // differs from one of these URIs only in letter case therefore fails its test and ends
            // in the "hp" default. Example: the second URI written in upper case with "Portrait"
            // gives "hp-Portrait". That key is not in the table, so the lookup returns "" instead
            // of "IDS_PORTRAIT".
            if (_string.Equals(nameSpace, "http://schemas.hp.com/ptpc/2006/1", StringComparison.CurrentCulture))
            {
                // The else branch also produces "hp", so for key building this branch and the
                // fallback give the same result. Testing this URI first only means the remaining
                // three comparisons are skipped when it matches. A change to either of these two
                // assignments alters the keys for every namespace that does not match the other
                // three URIs.
                nameSpaceNewValue = "hp";
            }
            else if (_string.Equals(nameSpace, "http://schemas.microsoft.com/windows/2003/08/printing/printschemakeywords", StringComparison.CurrentCulture))
            {
                // Keys built with this prefix reach the standard keyword entries, for example
                // "PageMediaSize" gives "psk-PageMediaSize" and returns "IDS_PAPERSIZE". Some
                // identifiers can be reached from both prefixes. For example, "psk-ISORA3" and
                // "hp-RA3" both return "IDS_RA3", and "psk-NorthAmerica14x17" and
                // "hp-INDEX14X17IN" both return "IDS_MSIZE_14X17IN".
                nameSpaceNewValue = "psk";
            }
            else if (_string.Equals(nameSpace, "http://schemas.microsoft.com/windows/2018/04/printing/printschemakeywords/Ipp", StringComparison.CurrentCulture))
            {
                // This third URI yields the prefix "ns0000", so an attribute "X" becomes the key
                // "ns0000-X". That key is looked up in the same table as every other key, and an
                // absent key gives "" like any other miss.
                nameSpaceNewValue = "ns0000";
            }
            else if (_string.Equals(nameSpace, "http://schemas.microsoft.com/windows/2013/12/printing/printschemakeywordsv12", StringComparison.CurrentCulture))
            {
                // The whole namespace string is compared, so this URI and the second one never
                // both match, even though the two prefixes share their leading letters. The prefix
                // decides which entries an attribute reaches. "Roll1" under this URI gives
                // "psk12-Roll1" and returns "IDS_LFP_ROLL1", while the same attribute under the
                // second URI gives "psk-Roll1", which is not in the table, and returns "".
                nameSpaceNewValue = "psk12";
            }
            else
            {
                // Any namespace that none of the four tests accepts falls back to "hp", so unknown
                // namespaces still reach the largest group of entries. Example: "urn:x" with
                // "JobAccountId" gives "hp-JobAccountId" and returns "IDS_ACCOUNT_ID". A caller
                // therefore cannot tell from the result whether its namespace was recognised or
                // simply defaulted.
                nameSpaceNewValue = "hp";
            }
        }
        catch (Exception ex)
        {
            // The exception is handed to the logger inside a lambda, and execution then falls
            // through to the return below with the prefix still "". In GetIDSWorkAround the
            // resulting "-attribute" key fails ContainsKey, so a lookup whose first key build
            // throws is logged once here and returns "".
            _logger.E(() => ex);
        }

        // The hyphen separator is inserted here and nowhere else, and the attribute follows it
        // verbatim. Example: "psk" and "JobCopiesAllDocuments" give "psk-JobCopiesAllDocuments",
        // which returns "IDS_COPIES". A null attribute is treated as empty by C# string
        // concatenation, giving a key such as "psk-". The returned key is therefore never null,
        // which keeps the dictionary calls in GetIDSWorkAround from throwing.
        return nameSpaceNewValue + "-" + attribute;
    }

    /// <summary>
    /// Static, so it is shared by every instance and built once, before the first lookup reads it.
    /// The collection initializer calls Add for each entry, so a duplicate key would throw during
    /// type initialization, and every later use of the class would then fail with
    /// TypeInitializationException. Any new entry therefore needs a unique key. Keys compare
    /// ordinally and case-sensitively, so "hp-heavy" and "hp-HEAVY_90_120" are distinct entries.
    /// Nothing in this class writes to the table after it is built, and Dictionary supports
    /// concurrent readers as long as no writer runs.
    /// </summary>
    private static readonly Dictionary<string, string> StringDictionary = new()
{
            { "hp-INDEX4X6INCHES", "IDS_PSIZE_4_X_6" },
            { "hp-INDEX5X7INCHES", "IDS_PSIZE_5_X_7" },
            { "hp-AllPages", "IDS_PRINT_ALL_PAGES"},
            { "hp-ARCH_A", "IDS_MSIZE_ARCH_A"},
            { "hp-ARCH_B", "IDS_MSIZE_ARCH_B"},
            { "hp-ARCH_C", "IDS_MSIZE_ARCH_C"},
            { "hp-ARCH_D", "IDS_MSIZE_ARCH_D"},
            { "hp-ARCH_E", "IDS_MSIZE_ARCH_E"},
            { "hp-ARCH_E1", "IDS_MSIZE_ARCH_E1"},
            { "hp-ARCH_E2", "IDS_MSIZE_ARCH_E2"},
            { "hp-ARCH_E3", "IDS_MSIZE_ARCH_E3"},
            { "hp-AutoRotate", "IDS_LFP_AUTOROTATE"},
            { "hp-cardstockGlossy", "IDS_MTYPE_LJ_CARD_GLOSSY_176_220"},
            {"hp-ClipContentsByMargins", "IDS_LFP_MARGIN_LAYOUT_CLIP_CONTENTS_BY_MARGIN"},
            { "hp-color", "IDS_MTYPE_COLORED"},
            { "hp-DocumentHPEasyColor", "IDS_HP_EASY_COLOR_CSL"},
            {"hp-DocumentPageRanges", "IDS_PAGES_TO_PRINT"},
            { "hp-DocumentRGBColor", "IDS_RGB_COLOR_HK"},
            {"hp-Draft", "IDS_LFP_PQ_FAST"},
            {"hp-LinesFast", "IDS_LFP_PQ_LINESFAST"},
            {"hp-UniformAreas", "IDS_LFP_PQ_UNIFORMAREAS"},
            {"hp-HighDetail", "IDS_LFP_PQ_HIGHDETAIL"},
            {"hp-Economode", "IDS_ECONOMODE_Q206"},
            { "hp-MorePasses", "IDS_MORE_PASSES"},
            { "hp-EvenPages", "IDS_PRINT_EVEN_PAGES_ONLY"},
            {"hp-extraHeavy", "IDS_MTYPE_EXTRAHEAVY_131_175"},
            { "hp-extraHeavyGloss", "IDS_MTYPE_EXTRAHEAVY_GLOOSY_131_175"},
            { "hp-EXTRA_HEAVY_121_163", "IDS_MTYPE_EXTRAHEAVY_121_163"},
            {"hp-filmOpaque", "IDS_MTYPE_OPAQUE_FILM"},
            {"hp-FitApplicationImageableSizeToPageImageableSize", "IDS_FIT_TO_DOCUMENT_SIZE"},
            {"hp-FitToRoll", "IDS_PAGEMEDIASIZE_FITTOROLL"},
            { "hp-heavy", "IDS_MTYPE_HEAVY_111_130"},
            { "hp-HeavyEnvelope", "IDS_MTYPE_LJ_HEAVY_ENVELOPE"},
            { "hp-heavyGlossy", "IDS_MTYPE_HEAVYGLOSSY_111_130"},
            { "hp-heavyPaperboard", "IDS_MTYPE_PAPERBOARD_301g"},
            { "hp-heavyRough", "IDS_MTYPE_HEAVY_ROUGH"},
            { "hp-HEAVY_90_120", "IDS_MTYPE_HEAVY_90_120"},
            {"hp-High", "IDS_BEST"},
            { "hp-HPAdvancedPhoto", "IDS_MTYPE_IJ_HP_ADVANCED_PHOTO_PAPER"},
            { "hp-HPBrochureGlossy180gsm", "IDS_MTYPE_HP_BROCHURE_GLOSSY_NEW"},
            { "hp-HPBrochureMatte180gsm", "IDS_HP_BROCHURE_MATTE_180G_CSL"},
            { "hp-HPColorLaser105gsm", "IDS_MTYPE_LJ_HP_COLORLASERMATTE_105"},
            { "hp-HPEasyColorConservative", "IDS_CONSERVATIVE"},
            { "hp-HPEasyColorOff", "IDS_OFF"},
            { "hp-HPEasyColorOn", "IDS_EASYCOLOR_ON"},
            { "hp-HPEcoSMARTLite", "IDS_HP_ECOFFICIENT"},
            { "hp-HPEverydayPhotoMatte", "IDS_MTYPE_EVERYDAY_PHOTO_MATT" },
            { "hp-HPGlossPhoto220gsm", "IDS_HP_BROCHURE_GLOSSY_200G_CSL"},
            { "hp-HPLaserJet90gsm", "IDS_MTYPE_LJ_HP_LASERJET_90_G"},
            { "hp-HPMatte200gsm", "IDS_MTYPE_HP_MATTE_200G"},
            { "hp-HPMattePhoto200gsm", "IDS_MTYPE_HP_MATTE_PHOTO_200G"},
            { "hp-HPPremiumPlusPhoto", "IDS_MTYPE_HP_PREMIUM_PLUS_PHOTO"},
            { "hp-HPPremiumPresentationMatte", "IDS_MTYPE_HP_PREM_PRES_MATTE_120"},
            { "hp-HPPremium_120gsm", "IDS_MTYPE_LJ_HP_PREMIUM_CHOICE_MATTE_120"},
            { "hp-HPProfessionalGlossy130gsm", "IDS_HP_PREMIUM_PRESENTATION_GLOSSY_120G_CSL"},
            { "hp-HPProfessionalSoftGloss120gsm", "IDS_MTYPE_LJ_HP_PROFESSIONAL_SOFT_GLOSS_120"},
            { "hp-HPSuperiorGlossy160gsm", "IDS_HP_BROCHURE_GLOSSY_150G_CSL"},
            { "hp-HPSuperiorMatte160gsm", "IDS_HP_BROCHURE_MATTE_150G_CSL"},
            { "hp-HPTrifoldBrochureGlossy", "IDS_HP_TRIFOLD_BROCHURE_GLOSSY_150G_CSL"},
            { "hp-HP_2L_MM", "IDS_MSIZE_2L_MM"},
            { "hp-HP_4X12_IN_10X30_CM", "IDS_MSIZE_4X12_IN_10X30_CM"},
            { "hp-HP_4X5_IN_10X13_CM", "IDS_MSIZE_4X5_IN_10X13_CM"},
            { "hp-HP_8_5X13_IN", "IDS_OFICIO_8_5_13"},
            { "hp-HP_INDEX_CARD_5X8_IN", "IDS_PSIZE_5_X_8" },
            { "hp-HP_OFUKU_HAGAKI_200X148_MM", "IDS_MSIZE_OFUKU_HAGAKI_200X148_MM"},
            {"hp-INDEX10X12IN", "IDS_MSIZE_10X12IN" },
            {"psk-NorthAmerica10x12", "IDS_MSIZE_10X12IN" },
            {"hp-INDEX10X15", "IDS_MSIZE_10X15_CM" },
            {"hp-INDEX10X15IN", "IDS_MSIZE_10X15IN" },
            {"hp-INDEX11X14", "IDS_MSIZE_11X14IN" },
            {"hp-INDEX12X16IN", "IDS_MSIZE_12X16IN" },
            {"hp-INDEX14X17IN", "IDS_MSIZE_14X17IN" },
            {"psk-NorthAmerica14x17", "IDS_MSIZE_14X17IN" },
            {"hp-INDEX14X18IN", "IDS_MSIZE_14X18IN" },
            {"hp-INDEX16X20IN", "IDS_MSIZE_16X20IN" },
            {"hp-INDEX18X22IN", "IDS_MSIZE_18X22IN" },
            {"hp-INDEX20X24IN", "IDS_MSIZE_20X24IN" },
            {"hp-INDEX22X28IN", "IDS_MSIZE_22X28IN" },
            {"hp-INDEX24X30IN", "IDS_MSIZE_24X30IN" },
            {"hp-INDEX30X40CM", "IDS_MSIZE_30X40CM" },
            {"hp-INDEX30X45CM", "IDS_MSIZE_30X45CM" },
            {"hp-INDEX35X46CM", "IDS_MSIZE_35X46CM" },
            {"hp-INDEX40X60CM", "IDS_MSIZE_40X60CM" },
            {"hp-INDEX50X76CM", "IDS_MSIZE_50X76CM" },
            {"hp-INDEX5X5", "IDS_MSIZE_5X5_IN" },
            {"hp-INDEX60X90CM", "IDS_MSIZE_60X90CM" },
            { "hp-intermediate", "IDS_MTYPE_LJ_INTERMEDIATE_85_95"},
            { "hp-JapaneseBooklet", "IDS_BOOKLET_PRINTING_RIGHT_EDGE"},
            {"hp-JobEnableAutoCutter", "IDS_HORIZONTAL_CUTTER"},
            {"hp-JobEnableMultiPageCutter", "IDS_MULTIPAGE_CUTTER"},
            { "hp-JobMarginsLayout", "IDS_LFP_MARGIN_LAYOUT"},
            { "hp-JobRemoveBlankAreas", "IDS_JOBREMOVEBLANKAREAS"},
            {"hp-JobUserResolution", "IDS_PRINT_QUALITY"},
            { "hp-LFP_Adhesive_Paper", "IDS_LFP_ADHESIVE_PAPER"},
            { "hp-LFP_Adhesive_Polypropylene", "IDS_LFP_ADHESIVE_POLYPROPYLENE"},
            { "hp-LFP_Adhesive_Polypropylene_Gloss", "IDS_LFP_ADHESIVE_POLYPROPYLENE_GLOSS"},
            { "hp-LFP_Adhesive_Polypropylene_Matte", "IDS_LFP_ADHESIVE_POLYPROPYLENE_MATTE"},
            { "hp-LFP_Adhesive_Vinyl", "IDS_LFP_ADHESIVE_VINYL"},
            { "hp-LFP_Backlit_Material", "IDS_LFP_BACKLIT_MATERIAL"},
            { "hp-LFP_Backlit_Material_More_Ink", "IDS_LFP_BACKLIT_MATERIAL_MORE_INK"},
            { "hp-LFP_Banner_With_DuPont_Tyvek", "IDS_LFP_BANNER_WITH_DUPONT_TYVEK"},
            { "hp-LFP_Blueback_Paper", "IDS_LFP_BLUEBACK_PAPER"},
            { "hp-LFP_Blueprint_Paper_With_Red_Stamps", "IDS_LFP_BLUEPRINT_PAPER_WITH_RED_STAMPS"},
            { "hp-LFP_Bright_White_Bond_Paper", "IDS_LFP_BRIGHT_WHITE_BOND_PAPER"},
            { "hp-LFP_Canvas", "IDS_LFP_CANVAS"},
            { "hp-LFP_Canvas_Less_Ink", "IDS_LFP_CANVAS_LESS_INK"},
            { "hp-LFP_Canvas_More_Ink", "IDS_LFP_CANVAS_MORE_INK"},
            { "hp-LFP_Clear_Film_KOD", "IDS_LFP_CLEAR_FILM_KOD"},
            { "hp-LFP_Cling", "IDS_LFP_CLING"},
            { "hp-LFP_Coated_Paper", "IDS_LFP_COATED_PAPER"},
            { "hp-LFP_Coated_Paper_CAD", "IDS_LFP_COATED_PAPER_CAD"},
            { "hp-LFP_Coloured_Paper", "IDS_LFP_COLOURED_PAPER"},
            { "hp-LFP_Digital_Blueprint_Paper", "IDS_LFP_DIGITAL_BLUEPRINT_PAPER"},
            { "hp-LFP_Digital_Blueprint_Paper_High_Usage", "IDS_LFP_DIGITAL_BLUEPRINT_PAPER_HIGH_USAGE"},
            { "hp-LFP_Fine_Art_Paper", "IDS_LFP_FINE_ART_PAPER"},
            { "hp-LFP_Fine_Art_Paper_Less_Ink", "IDS_LFP_FINE_ART_PAPER_LESS_INK"},
            { "hp-LFP_Fine_Art_Paper_More_Ink", "IDS_LFP_FINE_ART_PAPER_MORE_INK"},
            { "hp-LFP_Fine_Art_Pearl_Paper_Less_Ink", "IDS_LFP_FINE_ART_PEARL_PAPER_LESS_INK"},
            { "hp-LFP_Fine_Art_Pearl_Paper_More_Ink", "IDS_LFP_FINE_ART_PEARL_PAPER_MORE_INK"},
            { "hp-LFP_Generic_Natural_Tracing_Paper_G65_G_M2", "IDS_LFP_GENERIC_NATURAL_TRACING_PAPER_G65_G_M2"},
            { "hp-LFP_Generic_Natural_Tracing_Paper_L65_G_M2", "IDS_LFP_GENERIC_NATURAL_TRACING_PAPER_L65_G_M2"},
            { "hp-LFP_Heavyweight_Coated_Paper", "IDS_LFP_HEAVYWEIGHT_COATED_PAPER"},
            { "hp-LFP_HP_20_Lb_Bond_With_ColorPRO_Technology", "IDS_LFP_HP_20_LB_BOND_WITH_COLORPRO_TECHNOLOGY"},
            { "hp-LFP_HP_4_Mil_Double_Matte_Film", "IDS_LFP_HP_4_MIL_DOUBLE_MATTE_FILM"},
            { "hp-LFP_HP_Artist_Matte_Canvas", "IDS_LFP_HP_ARTIST_MATTE_CANVAS"},
            { "hp-LFP_HP_Backlit_Polyester_Film", "IDS_LFP_HP_BACKLIT_POLYESTER_FILM"},
            { "hp-LFP_HP_Bright_White_Inkjet_Paper", "IDS_LFP_HP_BRIGHT_WHITE_INKJET_PAPER"},
            { "hp-LFP_HP_Clear_Film", "IDS_LFP_HP_CLEAR_FILM"},
            { "hp-LFP_HP_Coated_Paper", "IDS_LFP_HP_COATED_PAPER"},
            { "hp-LFP_HP_Collector_Satin_Canvas", "IDS_LFP_HP_COLLECTOR_SATIN_CANVAS"},
            { "hp-LFP_HP_Colorfast_Adhesive_Vinyl", "IDS_LFP_HP_COLORFAST_ADHESIVE_VINYL"},
            { "hp-LFP_HP_Double_Matte_Film", "IDS_LFP_HP_DOUBLE_MATTE_FILM"},
            { "hp-LFP_HP_Durable_Banner_With_DuPont_Tyvek", "IDS_LFP_HP_DURABLE_BANNER_WITH_DUPONT_TYVEK"},
            { "hp-LFP_HP_Durable_Semi_Gloss_Display_Film", "IDS_LFP_HP_DURABLE_SEMI_GLOSS_DISPLAY_FILM"},
            { "hp-LFP_HP_Everyday_Adhesive_Gloss_Polypropylene_2_Pack", "IDS_LFP_HP_EVERYDAY_ADHESIVE_GLOSS_POLYPROPYLENE_2_PACK"},
            { "hp-LFP_HP_Everyday_Adhesive_Matte_Polypropylene", "IDS_LFP_HP_EVERYDAY_ADHESIVE_MATTE_POLYPROPYLENE"},
            { "hp-LFP_HP_Everyday_Blockout_Display_Film", "IDS_LFP_HP_EVERYDAY_BLOCKOUT_DISPLAY_FILM"},
            { "hp-LFP_HP_Everyday_Instant_Dry_Gloss_Photo_Paper", "IDS_LFP_HP_EVERYDAY_INSTANT_DRY_GLOSS_PHOTO_PAPER"},
            { "hp-LFP_HP_Everyday_Instant_Dry_Satin_Photo_Paper", "IDS_LFP_HP_EVERYDAY_INSTANT_DRY_SATIN_PHOTO_PAPER"},
            { "hp-LFP_HP_Everyday_Matte_Polypropylene", "IDS_LFP_HP_EVERYDAY_MATTE_POLYPROPYLENE"},
            { "hp-LFP_HP_Gloss_Poster_Paper_3_In_Core", "IDS_LFP_HP_GLOSS_POSTER_PAPER_3_IN_CORE"},
            { "hp-LFP_HP_Hahnem_Hle_Smooth_Fine_Art_Paper", "IDS_LFP_HP_HAHNEM_HLE_SMOOTH_FINE_ART_PAPER"},
            { "hp-LFP_HP_Hahnem_Hle_Textured_Fine_Art_Paper", "IDS_LFP_HP_HAHNEM_HLE_TEXTURED_FINE_ART_PAPER"},
            { "hp-LFP_HP_Heavyweight_Coated_Paper", "IDS_LFP_HP_HEAVYWEIGHT_COATED_PAPER"},
            { "hp-LFP_HP_Matte_Film", "IDS_LFP_HP_MATTE_FILM"},
            { "hp-LFP_HP_Matte_Litho_Realistic_Paper", "IDS_LFP_HP_MATTE_LITHO_REALISTIC_PAPER"},
            { "hp-LFP_HP_Matte_Photo_Paper", "IDS_MTYPE_HP_PHOTO_MATTE_TROJA"},
            { "hp-LFP_HP_Matte_Polypropylene", "IDS_LFP_HP_MATTE_POLYPROPYLENE"},
            { "hp-LFP_HP_Matte_Proofing_Paper", "IDS_LFP_HP_MATTE_PROOFING_PAPER"},
            { "hp-LFP_HP_Natural_Tracing_Paper", "IDS_LFP_HP_NATURAL_TRACING_PAPER"},
            { "hp-LFP_HP_Opaque_Scrim", "IDS_LFP_HP_OPAQUE_SCRIM"},
            { "hp-LFP_HP_Photo_Baryte_Paper", "IDS_LFP_HP_PHOTO_BARYTE_PAPER"},
            { "hp-LFP_HP_Premium_Bond_Paper_3_In_Core", "IDS_LFP_HP_PREMIUM_BOND_PAPER_3_IN_CORE"},
            { "hp-LFP_HP_Premium_Gloss_Photo_Paper", "IDS_LFP_HP_PREMIUM_GLOSS_PHOTO_PAPER"},
            { "hp-LFP_HP_Premium_Instant_Dry_Gloss_Photo_Paper", "IDS_LFP_HP_PREMIUM_INSTANT_DRY_GLOSS_PHOTO_PAPER"},
            { "hp-LFP_HP_Premium_Instant_Dry_Satin_Photo_Paper", "IDS_LFP_HP_PREMIUM_INSTANT_DRY_SATIN_PHOTO_PAPER"},
            { "hp-LFP_HP_Premium_Matte_Photo_Paper", "IDS_LFP_HP_PREMIUM_MATTE_PHOTO_PAPER"},
            { "hp-LFP_HP_Premium_Matte_Polypropylene", "IDS_LFP_HP_PREMIUM_MATTE_POLYPROPYLENE"},
            { "hp-LFP_HP_Premium_Satin_Photo_Paper", "IDS_LFP_HP_PREMIUM_SATIN_PHOTO_PAPER"},
            { "hp-LFP_HP_Premium_Semi_Gloss_Proofing_Paper", "IDS_LFP_HP_PREMIUM_SEMI_GLOSS_PROOFING_PAPER"},
            { "hp-LFP_HP_Premium_Vivid_Color_Backlit_Film", "IDS_LFP_HP_PREMIUM_VIVID_COLOR_BACKLIT_FILM"},
            { "hp-LFP_HP_Production_Matte_Polypropylene_3_In_Core", "IDS_LFP_HP_PRODUCTION_MATTE_POLYPROPYLENE_3_IN_CORE"},
            { "hp-LFP_HP_Production_Matte_Poster_Paper_3_In_Core", "IDS_LFP_HP_PRODUCTION_MATTE_POSTER_PAPER_3_IN_CORE"},
            { "hp-LFP_HP_Production_Satin_Poster_Paper_3_In_Core", "IDS_LFP_HP_PRODUCTION_SATIN_POSTER_PAPER_3_IN_CORE"},
            { "hp-LFP_HP_Production_Semi_Gloss_Poster_Paper_3_In_Core", "IDS_LFP_HP_PRODUCTION_SEMI_GLOSS_POSTER_PAPER_3_IN_CORE"},
            { "hp-LFP_HP_Professional_High_Gloss_Contract_Proofing_Paper", "IDS_LFP_HP_PROFESSIONAL_HIGH_GLOSS_CONTRACT_PROOFING_PAPER"},
            { "hp-LFP_HP_Professional_Instant_Dry_Satin_Photo_Paper", "IDS_LFP_HP_PROFESSIONAL_INSTANT_DRY_SATIN_PHOTO_PAPER"},
            { "hp-LFP_HP_Professional_Matte_Canvas", "IDS_LFP_HP_PROFESSIONAL_MATTE_CANVAS"},
            { "hp-LFP_HP_Professional_Semi_Gloss_Contract_Proofing_Paper", "IDS_LFP_HP_PROFESSIONAL_SEMI_GLOSS_CONTRACT_PROOFING_PAPER"},
            { "hp-LFP_HP_Recycled_Bond_Paper", "IDS_LFP_HP_RECYCLED_BOND_PAPER"},
            { "hp-LFP_HP_Recycled_Satin_Canvas", "IDS_LFP_HP_RECYCLED_SATIN_CANVAS"},
            { "hp-LFP_HP_Satin_Poster_Paper_3_In_Core", "IDS_LFP_HP_SATIN_POSTER_PAPER_3_IN_CORE"},
            { "hp-LFP_HP_Satin_Wrapping_Paper", "IDS_LFP_HP_SATIN_WRAPPING_PAPER"},
            { "hp-LFP_HP_Special_Inkjet_Paper", "IDS_LFP_HP_SPECIAL_INKJET_PAPER"},
            { "hp-LFP_HP_Super_Heavyweight_Plus_Matte_Paper", "IDS_LFP_HP_SUPER_HEAVYWEIGHT_PLUS_MATTE_PAPER"},
            { "hp-LFP_HP_Translucent_Bond_Paper", "IDS_LFP_HP_TRANSLUCENT_BOND_PAPER"},
            { "hp-LFP_HP_Universal_Adhesive_Vinyl", "IDS_LFP_HP_UNIVERSAL_ADHESIVE_VINYL"},
            { "hp-LFP_HP_Universal_Bond_Paper", "IDS_LFP_HP_UNIVERSAL_BOND_PAPER"},
            { "hp-LFP_HP_Universal_Coated_Paper", "IDS_LFP_HP_UNIVERSAL_COATED_PAPER"},
            { "hp-LFP_HP_Universal_Gloss_Photo_Paper", "IDS_LFP_HP_UNIVERSAL_GLOSS_PHOTO_PAPER"},
            { "hp-LFP_HP_Universal_Heavyweight_Coated_Paper", "IDS_LFP_HP_UNIVERSAL_HEAVYWEIGHT_COATED_PAPER"},
            { "hp-LFP_HP_Universal_Instant_Dry_Gloss_Photo_Paper", "IDS_LFP_HP_UNIVERSAL_INSTANT_DRY_GLOSS_PHOTO_PAPER"},
            { "hp-LFP_HP_Universal_Instant_Dry_Satin_Photo_Paper", "IDS_LFP_HP_UNIVERSAL_INSTANT_DRY_SATIN_PHOTO_PAPER"},
            { "hp-LFP_HP_Universal_Matte_Canvas", "IDS_LFP_HP_UNIVERSAL_MATTE_CANVAS"},
            { "hp-LFP_HP_Universal_Satin_Photo_Paper", "IDS_LFP_HP_UNIVERSAL_SATIN_PHOTO_PAPER"},
            { "hp-LFP_Indoor_Banner", "IDS_LFP_INDOOR_BANNER"},
            { "hp-LFP_Matte_Film", "IDS_LFP_MATTE_FILM"},
            { "hp-LFP_Mohawk_Wide_Format_Inkjet_DuPont_Tyvek", "IDS_LFP_MOHAWK_WIDE_FORMAT_INKJET_DUPONT_TYVEK"},
            { "hp-LFP_Natural_Tracing_Paper", "IDS_LFP_NATURAL_TRACING_PAPER"},
            { "hp-LFP_Natural_Tracing_Paper_Rubber_Resistant", "IDS_LFP_NATURAL_TRACING_PAPER_RUBBER_RESISTANT"},
            { "hp-LFP_PET", "IDS_LFP_PET"},
            { "hp-LFP_Photo_Baryte_Paper", "IDS_LFP_PHOTO_BARYTE_PAPER"},
            { "hp-LFP_Photo_Gloss_Paper", "IDS_LFP_PHOTO_GLOSS_PAPER"},
            { "hp-LFP_Photo_Gloss_Paper_Less_Ink", "IDS_LFP_PHOTO_GLOSS_PAPER_LESS_INK"},
            { "hp-LFP_Photo_Gloss_Paper_More_Ink", "IDS_LFP_PHOTO_GLOSS_PAPER_MORE_INK"},
            { "hp-LFP_Photo_Gloss_Semi_Gloss_Satin_Paper", "IDS_LFP_PHOTO_GLOSS_SEMI_GLOSS_SATIN_PAPER"},
            { "hp-LFP_Photo_Gloss_Semi_Gloss_Satin_Paper_Less_Ink", "IDS_LFP_PHOTO_GLOSS_SEMI_GLOSS_SATIN_PAPER_LESS_INK"},
            { "hp-LFP_Photo_Gloss_Semi_Gloss_Satin_Paper_More_Ink", "IDS_LFP_PHOTO_GLOSS_SEMI_GLOSS_SATIN_PAPER_MORE_INK"},
            { "hp-LFP_Photo_Matte_Paper", "IDS_LFP_PHOTO_MATTE_PAPER"},
            { "hp-LFP_Photo_Pearl_Paper_Less_Ink", "IDS_LFP_PHOTO_PEARL_PAPER_LESS_INK"},
            { "hp-LFP_Photo_Pearl_Paper_More_Ink", "IDS_LFP_PHOTO_PEARL_PAPER_MORE_INK"},
            { "hp-LFP_Photo_Semi_Gloss_Satin_Paper", "IDS_LFP_PHOTO_SEMI_GLOSS_SATIN_PAPER"},
            { "hp-LFP_Plain_Paper", "IDS_LFP_PLAIN_PAPER"},
            { "hp-LFP_Plain_Paper_70_G_M2", "IDS_LFP_PLAIN_PAPER_70_G_M2"},
            { "hp-LFP_Plain_Paper_90_110_G_M2", "IDS_LFP_PLAIN_PAPER_90_110_G_M2"},
            { "hp-LFP_Plain_Paper_CAD", "IDS_LFP_PLAIN_PAPER_CAD"},
            { "hp-LFP_Plain_Paper_Durable_Print_Out_In_Grayscale", "IDS_LFP_PLAIN_PAPER_DURABLE_PRINT_OUT_IN_GRAYSCALE"},
            { "hp-LFP_Plain_Paper_For_Graphics", "IDS_LFP_PLAIN_PAPER_FOR_GRAPHICS"},
            { "hp-LFP_Plain_Paper_For_Retail", "IDS_LFP_PLAIN_PAPER_FOR_RETAIL"},
            { "hp-LFP_Plain_Paper_G110_G_M2", "IDS_LFP_PLAIN_PAPER_G110_G_M2"},
            { "hp-LFP_Plain_Paper_L90_G_M2", "IDS_LFP_PLAIN_PAPER_L90_G_M2"},
            { "hp-LFP_Plain_Uncoated_200gsm_400gsm", "IDS_LFP_PLAIN_UNCOATED_200GSM_400GSM"},
            { "hp-LFP_Plain_Uncoated_Cardstock", "IDS_LFP_PLAIN_UNCOATED_CARDSTOCK"},
            { "hp-LFP_Plain_Uncoated_Foam_Board", "IDS_LFP_PLAIN_UNCOATED_FOAM_BOARD"},
            { "hp-LFP_Plain_Uncoated_G400gsm", "IDS_LFP_PLAIN_UNCOATED_G400GSM"},
            { "hp-LFP_Plain_Uncoated_L200gsm", "IDS_LFP_PLAIN_UNCOATED_L200GSM"},
            { "hp-LFP_Polypropylene", "IDS_LFP_POLYPROPYLENE"},
            { "hp-LFP_Polypropylene_Gloss", "IDS_LFP_POLYPROPYLENE_GLOSS"},
            { "hp-LFP_Polypropylene_Matte", "IDS_LFP_POLYPROPYLENE_MATTE"},
            { "hp-LFP_Polypropylene_Satin", "IDS_LFP_POLYPROPYLENE_SATIN"},
            { "hp-LFP_Poster_Gloss_Paper", "IDS_LFP_POSTER_GLOSS_PAPER"},
            { "hp-LFP_Poster_Matte_200gsm_400gsm", "IDS_LFP_POSTER_MATTE_200GSM_400GSM"},
            { "hp-LFP_Poster_Matte_G400gsm", "IDS_LFP_POSTER_MATTE_G400GSM"},
            { "hp-LFP_Poster_Matte_L200gsm", "IDS_LFP_POSTER_MATTE_L200GSM"},
            { "hp-LFP_Poster_Matte_Paper", "IDS_LFP_POSTER_MATTE_PAPER"},
            { "hp-LFP_Poster_Plain", "IDS_LFP_POSTER_PLAIN"},
            { "hp-LFP_Poster_Satin_Paper", "IDS_LFP_POSTER_SATIN_PAPER"},
            { "hp-LFP_Poster_Semi_Gloss_Paper", "IDS_LFP_POSTER_SEMI_GLOSS_PAPER"},
            { "hp-LFP_Proofing_Gloss_Paper", "IDS_LFP_PROOFING_GLOSS_PAPER"},
            { "hp-LFP_Proofing_Matte_Paper", "IDS_LFP_PROOFING_MATTE_PAPER"},
            { "hp-LFP_Proofing_Semi_Gloss_Satin_Paper", "IDS_LFP_PROOFING_SEMI_GLOSS_SATIN_PAPER"},
            { "hp-LFP_Recycled_Bond_Paper", "IDS_LFP_RECYCLED_BOND_PAPER"},
            { "hp-LFP_Recycled_Paper", "IDS_LFP_RECYCLED_PAPER"},
            { "hp-LFP_Scrim_Banner", "IDS_LFP_SCRIM_BANNER"},
            { "hp-LFP_Super_Heavyweight_Coated_Paper", "IDS_LFP_SUPER_HEAVYWEIGHT_COATED_PAPER"},
            { "hp-LFP_Technical_Media", "IDS_LFP_TECHNICAL_MEDIA"},
            { "hp-LFP_Thick_Fine_Art_Paper_G250_G_M", "IDS_LFP_THICK_FINE_ART_PAPER_G250_G_M"},
            { "hp-LFP_Translucent_Bond_Paper", "IDS_LFP_TRANSLUCENT_BOND_PAPER"},
            { "hp-LFP_Transparent_Clear_Film", "IDS_LFP_TRANSPARENT_CLEAR_FILM"},
            { "hp-LFP_Tyvek", "IDS_LFP_TYVEK"},
            { "hp-LFP_Unlined_Compressed_Board", "IDS_LFP_UNLINED_COMPRESSED_BOARD"},
            { "hp-LFP_Unlined_Compressed_Cardstock", "IDS_LFP_UNLINED_COMPRESSED_CARDSTOCK"},
            { "hp-LFP_Vellum", "IDS_VELLUM"},
            { "hp-LFP_Waterbased_Coated_200gsm_400gsm", "IDS_LFP_WATERBASED_COATED_200GSM_400GSM"},
            { "hp-LFP_WaterBased_Coated_Cardstock", "IDS_LFP_WATERBASED_COATED_CARDSTOCK"},
            { "hp-LFP_WaterBased_Coated_Foam_Board", "IDS_LFP_WATERBASED_COATED_FOAM_BOARD"},
            { "hp-LFP_Waterbased_Coated_G400gsm", "IDS_LFP_WATERBASED_COATED_G400GSM"},
            { "hp-LFP_Waterbased_Coated_Paper_L200gsm", "IDS_LFP_WATERBASED_COATED_PAPER_L200GSM"},
            { "hp-light", "IDS_MTYPE_LJ_LIGHT_60_70"},
            { "hp-lightBond", "IDS_MTYPE_LIGHT_BOND"},
            { "hp-lightPaperboard", "IDS_MTYPE_PAPERBOARD_221_255g"},
            { "hp-lightRough", "IDS_MTYPE_LIGHT_ROUGH"},
            { "hp-LIGHT_60_69", "IDS_MTYPE_LJ_LIGHT_60_69"},
            { "hp-MainTray", "IDS_MAIN_TRAY"},
            { "hp-Max", "IDS_LFP_PQ_MAXIMUM_DETAIL"},
            { "hp-midweight", "IDS_MTYPE_LJ_HP_MID_WEIGHT_96_110"},
            { "hp-midweightGlossy", "IDS_MTYPE_LJ_HP_MID_WEIGHTgLOSSY_96_110"},
            { "hp-None", "IDS_NONE"},
            { "hp-Normal", "IDS_NORMAL"},
            {"hp-NoRotation", "IDS_ROTATE0"},
            { "hp-OddPages", "IDS_PRINT_ODD_PAGES_ONLY"},
            { "hp-OFFICIO216X340MM", "IDS_OFICIO_216_340_MM" },
            { "hp-Oversize", "IDS_LFP_MARGIN_LAYOUT_OVERSIZE"},
            {"hp-PageRotate", "IDS_LFP_ROTATE_LABEL"},
            { "hp-Paperboard", "IDS_MTYPE_PAPERBOARD_256_300g"},
            { "hp-PC_AlternateBinFaceUp", "IDS_ALTERNATE_BIN"},
            { "hp-PC_COLLATOR", "IDS_COLLATOR_BINS"},
            { "hp-PC_EngineOptionalBin1", "IDS_OPTIONAL_OUTPUT_BIN"},
            { "hp-PC_OutputBin1", "IDS_OUTPUT_BIN_1"},
            { "hp-PC_OutputBin2", "IDS_OUTPUT_BIN_2"},
            { "hp-PC_OutputBin3", "IDS_OUTPUT_BIN_3"},
            { "hp-PC_OutputBin4", "IDS_OUTPUT_BIN_4"},
            { "hp-PC_OutputBin5", "IDS_OUTPUT_BIN_5"},
            { "hp-PC_OutputBin6", "IDS_OUTPUT_BIN_6"},
            { "hp-PC_OutputBin7", "IDS_OUTPUT_BIN_7"},
            { "hp-PC_OutputBin8", "IDS_OUTPUT_BIN_8"},
            { "hp-PC_SEPERATOR", "IDS_JOB_SEPARATOR_BINS"},
            { "hp-PC_STACKER", "IDS_STACKER_BINS"},
            { "hp-PC_StandardBin", "IDS_STANDARD_BIN"},
            { "hp-PLAIN_70_89", "IDS_PLAIN_70_89" },
            {"hp-RA3", "IDS_RA3"},
            {"hp-RA4", "IDS_PSIZE_RA4"},
            {"psk-ISORA3", "IDS_RA3"},
            {"psk-ISORA4", "IDS_PSIZE_RA4"},
            { "hp-recycled", "IDS_RECYCLED_TYPE"},
            { "hp-ROC16K184X260", "IDS_MSIZE_16k_184_MM_Q306" },
            { "hp-ROC16K195X270", "IDS_MSIZE_16k_MM_Q306" },
            { "hp-ROC16K197X273", "IDS_MSIZE_16K_197X273" },
            { "hp-ROC8K260X368", "IDS_MSIZE_8K_260X_368_MM" },
            { "hp-ROC8K270X390", "IDS_MSIZE_8K_270X390_MM" },
            { "hp-ROC8K273X394", "IDS_MSIZE_8K_273X394" },
            { "hp-Rotate180", "IDS_ROTATE" },
            { "hp-Rotate270", "IDS_TP_ROTATE_270" },
            { "hp-Rotate90", "IDS_TP_ROTATE_90" },
            { "hp-rough", "IDS_ROUGH_TYPE"},
            { "hp-SRA3", "IDS_PSIZE_SRA3"},
            { "hp-SRA4", "IDS_PSIZE_SRA4"},
            { "psk-ISOSRA3", "IDS_PSIZE_SRA3"},
            { "psk-ISOSRA4", "IDS_PSIZE_SRA4"},
            { "hp-sRGB", "IDS_SRGB"},
            {"hp-Standard", "IDS_LFP_MARGIN_LAYOUT_STANDARD"},
            { "hp-stationeryletterhead", "IDS_LETTERHEAD_TYPE"},
            { "hp-stationerypreprinted", "IDS_PREPRINTED_TYPE"},
            { "hp-stationeryprepunched", "IDS_PREPUNCHED_TYPE"},
            { "hp-SUPERBA3", "IDS_MSIZE_SUPER_BA3"},
            { "hp-tab", "IDS_TAB"},
            { "hp-transparency", "IDS_MTYPE_COLOR_LASER_TRANSPARENCY"},
            { "hp-Tray1", "IDS_TRAY1"},
            { "hp-Tray2", "IDS_TRAY2"},
            { "hp-Tray3", "IDS_TRAY_3"},
            { "hp-Tray4", "IDS_TRAY_4"},
            { "hp-Tray5", "IDS_TRAY_5"},
            { "hp-vellum", "IDS_VELLUM"},
            { "hp-_0_0009_0000_0_600x600", "IDS_MTYPE_THICK_PLAINPAPER"},
            { "hp-_0_1004_0000_0_600x600", "IDS_LFP_PLAIN_PAPER"},
            { "hp-_1_1121_0000_0_600x600", "IDS_MTYPE_LIGHT_WEIGHT_PLAIN_RECYCLED"},
            { "hp-_2_1005_0000_0_600x600", "IDS_MTYPE_MATTE_PRESENTATION_PAPER"},
            { "hp-_2_1077_0000_0_600x600", "IDS_MTYPE_HP_MATTE_BROCHURE_OR_PROF_PPR"},
            { "hp-_2_1077_0000_1_600x600", "IDS_MTYPE_OTHER_MATTE_INK_JET_PAPERS"},
            { "hp-_4_1083_0000_0_600x600", "IDS_MTYPE_HP_PHOTO_MATTE_TROJA"},
            { "hp-_5_1045_0000_0_600x600", "IDS_MTYPE_OTHER_PHOTO_INK_JET_PAPERS"},
            { "hp-_5_1069_0000_0_600x600", "IDS_MTYPE_HP_PHOTO_PAPERS"},
            { "hp-_8_1054_0000_0_600x600", "IDS_MTYPE_OTHER_GLOSSY_INK_JET_PAPERS"},
            { "hp-_8_1054_0000_1_600x600", "IDS_MTYPE_INKJET_HAGAKI"},
            { "hp-_8_1054_0000_2_600x600", "IDS_TRI_FOLD_BROCHURER_GLOSSY"},
            { "hp-_8_1076_0000_0_600x600", "IDS_MTYPE_HP_GLOSSY_BROCHURE_OR_PROF_PPR"},
            { "ms-EnglishPhoto-L", "IDS_L_9_x_13_CM"},
            { "ms-LightweightPaper", "IDS_MTYPE_LIGHT_WEIGHT_PLAIN_RECYCLED"},
            { "ms-NorthAmerica3x5", "IDS_MSIZE_3X5_IN"},
            { "ms-NorthAmerica5x8", "IDS_PSIZE_5_X_8"},
            {"psk12-Main", "IDS_LFP_TRAY"},
            {"psk12-MainRoll", "IDS_LFP_ROLL"},
            {"psk-ManualFeed", "IDS_LFP_SHEET"},
            { "psk-Bond", "IDS_BOND_TYPE"},
            { "psk-Booklet", "IDS_BOOKLET_PRINTING_LEFT_EDGE"},
            { "psk-CardStock", "IDS_MTYPE_LJ_CARDSTOCK_176_220"},
            { "psk-Color", "IDS_DEVICE_TYPE_COLOR"},
            { "psk-CustomSquare", "IDS_CUSTOM_SQUARE"},
            { "psk-DocumentBinding", "IDS_BOOKLET_PRINTING_NOHK"},
            { "psk-DocumentCollate", "IDS_COLLATE"},
            { "psk-DocumentNUp", "IDS_PAGES_PER_SHEET_NO_HK"},
            { "psk-EnvelopePlain", "IDS_MTYPE_ENVELOPE"},
            { "psk-Grayscale", "IDS_HIGH_QUALITY_NO_HK"},
            {"psk-ISOA0", "IDS_MSIZE_A0"},
            {"psk-ISOA1", "IDS_MSIZE_A1"},
            {"psk-ISOA2", "IDS_MSIZE_A2"},
            {"psk-ISOB0", "IDS_MSIZE_B0_ISO"},
            {"psk-ISOB1", "IDS_MSIZE_B1_ISO"},
            {"psk-ISOB2", "IDS_MSIZE_B2_ISO"},
            {"psk-ISOB3", "IDS_MSIZE_B3_ISO"},
            {"psk-ISOB4", "IDS_MSIZE_B4_ISO"},
            {"psk-ISOB5Envelope", "IDS_MSIZE_B5_ISO_176X250_MM_1"},
            {"psk-ISOC0", "IDS_MSIZE_C0"},
            {"psk-ISOC1", "IDS_MSIZE_C1"},
            {"psk-ISOC2", "IDS_MSIZE_C2"},
            {"psk-ISOC3", "IDS_MSIZE_C3"},
            {"psk-ISOC4", "IDS_MSIZE_C4"},
            { "psk-JapanDoubleHagakiPostcardRotated", "IDS_MSIZE_OFUKU_HAGAKI_200X148_MM"},
            {"psk-JISB0", "IDS_MSIZE_B0_JIS"},
            {"psk-JISB1", "IDS_MSIZE_B1_JIS"},
            {"psk-JISB2", "IDS_MSIZE_B2_JIS"},
            {"psk-JISB3", "IDS_MSIZE_B3_JIS"},
            { "psk-JobDuplexAllDocumentsContiguously", "IDS_TWO_SIDED_PRINTING"},
            { "psk-Label", "IDS_LABELS_TYPE"},
            { "psk-Monochrome", "IDS_BLACK_INK_ONLY_WITHOUT_HK"},
            { "psk-None", "IDS_100_PERCENT"},
            { "psk-NorthAmerica4x6", "IDS_PSIZE_4_X_6"},
            { "psk-NorthAmerica5x7", "IDS_PSIZE_5_X_7"},
            { "psk-NorthAmerica8x10", "IDS_MSIZE_8X10_IN"},
            {"psk-NorthAmericaGermanLegalFanfold", "IDS_OFICIO_8_5_13_IN"},
            { "psk-NorthAmericaPersonalEnvelope", "IDS_MSIZE_ENV_A2_111X146_MM"},
            {"psk-NUP_1", "IDS_1_PAGE_PER_SHEET"},
            {"psk-NUP_2", "IDS_2_PAGES_PER_SHEET"},
            {"psk-NUP_3", "IDS_4_PAGES_PER_SHEET"},
            {"psk-NUP_4", "IDS_6_PAGES_PER_SHEET"},
            {"psk-NUP_5", "IDS_9_PAGES_PER_SHEET"},
            {"psk-NUP_6", "IDS_16_PAGES_PER_SHEET"},
            {"psk-OneSided", "IDS_NONE"},
            { "psk-PageMirrorImage", "IDS_MIRROR_IMAGE"},
            { "psk-PageOutputColor", "IDS_PRINT_IN_GRAYSCALE_COL_HK"},
            { "psk-PageOutputQuality", "IDS_PRINT_QUALITY"},
            { "psk-PageScaling", "IDS_SCALIING"},
            { "psk-Photographic", "IDS_MTYPE_HP_PHOTO_PAPERS"},
            { "psk-PhotographicGlossy", "IDS_MTYPE_HP_GLOSSY_BROCHURE_OR_PROF_PPR"},
            { "psk-Plain", "IDS_PLAIN_TYPE"},
            { "psk-TwoSidedLongEdge", "IDS_LONG_EDGE_STANDARD"},
            {"psk-TwoSidedShortEdge", "IDS_SHORT_EDGE"},
            {"psk-AutoSelect", "IDS_PRINTER_AUTO_SELECT"},
            { "psk-JobCopiesAllDocuments", "IDS_COPIES"},
            { "psk-JobInputBin", "IDS_PAPER_SOURCE"},
            { "psk-JobPageOrder", "IDS_REVERSE_PAGE_ORDER"},
            { "psk-Reverse", "IDS_BACK_TO_FRONT"},
            { "psk-Standard", "IDS_FRONT_TO_BACK"},
            { "hp-_5mm", "IDS_FIVE_MM"},
            { "hp-_3mm", "IDS_THREE_MM"},
            { "hp-JobUserMargin", "IDS_PRINTER_MARGIN"},
            { "hp-AutoSelect", "IDS_LFP_CATEGORY_USE_PRINTER_SETTINGS" },
            { "hp-KeepLeft", "IDS_LEFT" },
            { "hp-Center", "IDS_CENTER" },
            { "hp-KeepRight", "IDS_RIGHT" },
            { "hp-JobAlignment", "IDS_WM_OFFSET_FROM" },
            { "hp-JobEnableCropLines", "IDS_CROP_LINES" },
            { "hp-JobFolderStyle", "IDS_FOLDER_STYLE" },
            { "hp-Stacker", "IDS_LFP_STACKER" },
            { "hp-Folder", "IDS_LFP_FOLDER" },
            { "hp-Basket", "IDS_LFP_BASKET" },
            { "hp-Genericaccessory", "IDS_LFP_GENERICACCESSORY" },
            { "hp-RearStacker", "IDS_LFP_REARSTACKER" },
            { "hp-HighCapacityStacker", "IDS_LFP_HIGHCAPACITYSTACKER" },
            {"psk-JobOutputBin", "IDS_OUTPUT_BIN"},
            {"psk-PageOrientation", "IDS_ORIENTATION"},
            { "psk-PageMediaSize", "IDS_PAPERSIZE"},
            { "psk-NorthAmericaTabloid", "IDS_MSIZE_TABLOID"},
            { "psk-NorthAmericaLetter", "IDS_MSIZE_LETTER"},
            { "psk-NorthAmericaLegal", "IDS_MSIZE_LEGAL"},
            { "psk-Portrait", "IDS_PORTRAIT"},
            { "psk-Landscape", "IDS_LANDSCAPE"},
            {"hp-IDS_MSIZECATEGORY_ANSI", "IDS_MSIZECATEGORY_ANSI"},
            { "hp-IDS_MSIZECATEGORY_AMERICAN", "IDS_MSIZECATEGORY_AMERICAN"},
            { "hp-IDS_MSIZECATEGORY_ARCHITECTURAL", "IDS_MSIZECATEGORY_ARCHITECTURAL"},
            { "hp-IDS_MSIZECATEGORY_ISOJIS", "IDS_MSIZECATEGORY_ISOJIS"},
            { "hp-IDS_MSIZECATEGORY_ISOB", "IDS_MSIZECATEGORY_ISOB"},
            { "hp-IDS_MSIZECATEGORY_ISOC", "IDS_MSIZECATEGORY_ISOC"},
            { "hp-IDS_MSIZECATEGORY_JIS", "IDS_MSIZECATEGORY_JIS"},
            { "hp-IDS_MSIZECATEGORY_SUPERSIZE", "IDS_MSIZECATEGORY_SUPERSIZE"},
            { "hp-IDS_MSIZECATEGORY_PHOTO", "IDS_MSIZECATEGORY_PHOTO"},
            {"psk-On", "IDS_ON"},
            {"psk-Off", "IDS_OFF"},
            {"hp-On", "IDS_ON"},
            {"hp-Off", "IDS_OFF"},
            {"psk-NorthAmericaCSheet", "IDS_MSIZE_C"},
            {"psk-NorthAmericaDSheet", "IDS_MSIZE_D"},
            {"psk-NorthAmericaESheet", "IDS_MSIZE_E"},
            {"hp-NorthAmericaFSheet", "IDS_MSIZE_F"},
            {"hp-UsePrinterDefault", "IDS_LFP_USEPRINTERDEFAULT"},
            {"psk12-Roll1", "IDS_LFP_ROLL1"},
            {"psk12-Roll2", "IDS_LFP_ROLL2"},
            {"psk-Device", "IDS_DEVICE_MANAGED_COLORS"},
            {"hp-JobAccountId", "IDS_ACCOUNT_ID"},
            {"psk-Uncollated", "IDS_OFF"},
            {"psk-Collated", "IDS_ON"},
            {"psk-PageColorManagement", "IDS_COLOR_MANAGEMENT"},
            {"hp-IDS_CUSTOM", "IDS_CUSTOM"},
            { "hp-JobStoragePrivateSecure", "IDS_JOBSTORAGEMODE_COLONS"},
            {"hp-PrivateSecureOff", "IDS_PRIVATE_SECURE_OFF" },
            { "hp-PrivateSecureDelete", "IDS_PRIVATE_SECURE_DELETE" },
            { "hp-PrivateSecureEncryptJob", "IDS_PRIVATE_SECURE_ENCRYPT_JOB" },
            { "hp-PrivateSecurePINtoPrint", "IDS_PRIVATE_SECURE_PIN" },
            {"hp-LFP_HP_Foldable_Document", "IDS_LFP_HP_FOLDABLE_DOCUMENT"},
            { "hp-LFP_HP_Production_Satin_Photo_Paper_3_In_Core", "IDS_LFP_HP_PRODUCTION_SATIN_PHOTO_PAPER_3_IN_CORE"},
            { "hp-LFP_HP_Production_Gloss_Photo_Paper_3_In_Core", "IDS_LFP_HP_PRODUCTION_GLOSS_PHOTO_PAPER_3_IN_CORE"},
            {"hp-LFP_Advanced_Resistance_PLAIN", "IDS_LFP_ADVANCED_RESISTANCE_PLAIN"},
            {"hp-LFP_Advanced_Resistance_COATED", "IDS_LFP_ADVANCED_RESISTANCE_COATED"},
            { "hp-LFP_Photo_Fine_Art_Paper_Glossy", "IDS_LFP_PHOTO_FINE_ART_PAPER_GLOSSY"},
            {"hp-LFP_Photo_Fine_Art_Paper_Satin", "IDS_LFP_PHOTO_FINE_ART_PAPER_SATIN"},

            {"hp-BorderlessAutomatic","IDS_JOBMARGINSLAYOUT_BORDERLESS"},
            {"hp-JobGlossEnhancer", "IDS_JOB_GLOSS_ENHANCER"},
            {"hp-FullPage", "IDS_ON"},
            {"hp-BorderlessManual", "IDS_BORDERLESS_KEEP_SCALING"},



            {"hp-PagePantoneEmulation", "IDS_HPPANTONEEMULATION"},
            {"hp-DocumentCMYKInks", "IDS_CMYK_COLOR_SELECTION"},
            {"hp-DIC", "IDS_CMYK_DIC"},
            {"hp-TOYO", "IDS_CMYK_TOYO"},
            {"hp-USWebCoatedSWOPv2", "IDS_CMYK_US_WEB_COATED_SWOP_V2"},
            {"hp-coated-fogra51-iso-12647-2-2013", "IDS_CMYK_COATED_FOGRA51_ISO"},
            {"hp-coated-fogra52-iso-12647-2-2013", "IDS_CMYK_COATED_FOGRA52_ISO"},
            {"hp-COATED_FOGRA39", "IDS_CMYK_COATED_FOGRA39_ISO"},
            {"hp-CoatedGRACol2006ISO12647", "IDS_CMYK_COATED_GRACOL_2006"},
            {"hp-coated-gracol-2013-iso-dis-15339-2", "IDS_CMYK_COATED_GRACOL_2013_ISO"},
            {"hp-uncoated-gracol-2013-iso-15339-2-2013", "IDS_CMYK_UNCOATED_GRACOL_2013_ISO"},
            {"hp-USSheetfedUncoatedv2", "IDS_CMYK_US_SHEETFED_UNCOATED_V2"},
            {"hp-USSheetfedCoatedv2", "IDS_CMYK_US_SHEETFED_COATED_V2"},
            {"hp-USWebUncoatedv2", "IDS_CMYK_US_WEB_UNCOATED_V2"},
            {"hp-EuroscaleUncoatedv2", "IDS_CMYK_EUROSCALE_UNCOATED_V2"},
            {"hp-PSOLWCImprovedECI", "IDS_CMYK_PSO_LWC_IMPROVED_ECI"},
            {"hp-PSOUncoatedISO12647ECI", "IDS_CMYK_PSO_UNCOATED_ISO12647_ECI"},
            {"hp-WebCoatedSWOP2006Grade3", "IDS_CMYK_WEB_COATED_SWOP_2006_GRADE3"},
            {"hp-WebCoatedSWOP2006Grade5", "IDS_CMYK_WEB_COATED_SWOP_2006_GRADE5"},
            {"hp-ISOCoatedv2ECI", "IDS_CMYK_ISO_COATED_V2_ECI"},
            {"hp-JapanWebCoatedAd", "IDS_CMYK_JAPAN_WEB_COATED_AD"},
            {"hp-JapanColor2001Uncoated", "IDS_CMYK_JAPAN_COLOR_2001_UNCOATED"},
            {"hp-JapanColor2001Coated", "IDS_CMYK_JAPAN_COLOR_2001_COATED"},
            {"hp-JapanColor2002Newspaper", "IDS_CMYK_JAPAN_COLOR_2002_NEWSPAPER"},
            {"hp-JapanColor2003WebCoated", "IDS_CMYK_JAPAN_COLOR_2003_WEB_COATED"},
            {"hp-japan-color-2011-coated", "IDS_CMYK_JAPAN_COLOR_2011_COATED"},
            {"hp-jmpa", "IDS_CMYK_JMPA"},
            {"hp-JobEnableVerticalCutter", "IDS_VERTICAL_CUTTER"},
            {"hp-CoatedFOGRA51ISO1264722013", "IDS_COATED_FOGRA_51"},
            {"hp-CoatedFOGRA52ISO1264722013", "IDS_COATED_FOGRA_52"},
            {"hp-CoatedGRACoL2013ISODIS153392", "IDS_COATED_GRACOL_2013"},
            {"hp-UnCoatedGRACoL2013ISO1533922013", "IDS_UNCOATED_GRACOL_2013"},
            {"hp-JapanColor2011Coated", "IDS_JAPAN_COLOR_2011_COATED"},
            {"hp-PagePdfPassthroughActivated", "IDS_PDF_Passthrough"},
            {"hp-Disabled" , "IDS_OFF" },
            {"hp-Enabled" , "IDS_ON" },

            {"hp-DINB210x297", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_256"},
            {"hp-DINC210x297", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_257"},
            {"hp-DINB210x305", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_258"},
            {"hp-FanFoldOnly210", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_259"},
            {"hp-DINA19020x297", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_262"},
            {"hp-Predefined1", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_192"},
            {"hp-Predefined2", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_193"},
            {"hp-Predefined3", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_194"},
            {"hp-Predefined4", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_195"},
            {"hp-Predefined5", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_196"},
            {"hp-Predefined6", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_197"},
            {"hp-Predefined7", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_198"},
            {"hp-Predefined8", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_199"},
            {"hp-Predefined9", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_200"},
            {"hp-Predefined10", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_FOLD_STYLE_201"},
            {"hp-NotFolded", "IDS_HP_FINISHINGS_SUPPORTED_DISPLAY_STRINGS_NOT_FOLDED"}
        };
}
