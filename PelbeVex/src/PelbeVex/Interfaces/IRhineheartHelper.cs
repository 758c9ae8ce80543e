/*
 * Exposes survey settings as strings and a managed-printer count, plus two boolean checks of
 * whether Rhineheart is available.
 */
namespace PelbeVex.Interfaces;

public interface IRhineheartHelper
{
    string SurveyURL { get; } 
    string SurveyPreview { get; }
    int ManagedPrinters { get; }
    string SurveyFiles { get; }
    string SurveyDays { get; }
    bool IsRhineheartAvailableAsync();
    bool IsRhineheartAvailable();
}
