/*
 * Declares the panel and validation kinds and the help topic IDs for the acoustic setup pages,
 * which are numbered from 500 in steps of 100.
 */
using LANNOLOR.SetupEditorEx.Data;

public enum PanelEnum
{
    Data,
    Symbology,
    FloodTools,
    Map,
    Tabular,
    Property,
    Validation,
    Simulation
}

/// <summary>
/// Data is fixed at 0, so Simulation and FloodTools follow as 1 and 2.
/// </summary>
public enum ValidationType
{
    Data = 0,
    Simulation,
    FloodTools
}

namespace LANNOLOR.UA.Data
{
    public enum EnumHelpTopicID
    {
        ID_UA_INTRODUCTION = 500,
        ID_UA_DOMAIN = 600,

        ID_UA_SPECTRAL_DISCRETIZATION = 700,
        ID_UA_SOUND_SOURCE = 800,
        ID_UA_RADIAL_TRANSECTS = 900,
        ID_UA_SOLUTION_TECHNIQUE = 1000,
        ID_UA_WATER_PHASE = 1100,
        ID_UA_SEABED = 1200,
        ID_UA_OUTPUTS = 1300,
        ID_UA_OUTPUT_ITEM = 1400,
    }
}
