using Microsoft.UI;
using Microsoft.UI.Windowing;
using Microsoft.Win32;
using static System.Net.Mime.MediaTypeNames;
using Microsoft.UI.Xaml;
using static Resources.Languages.LanguageResources;
using static FenreRel.LocalAppData;
using Parameter = LiquidXmlObjects.SnapConfigFile.SnapConfigFile.Snap.LinkModuleSets.LinkModuleSet.PhysicalRegisterList.RegisterList.PhysicalParameterList.Parameter;
using Module = LiquidXmlObjects.SnapConfigFile.SnapConfigFile.Snap.Modules.Module;
using System.Reflection;
using ParameterList = LiquidXmlObjects.SnapConfigFile.SnapConfigFile.Snap.ParameterList;
using static LiquidXmlObjects.SnapConfigFile.SnapConfigFile.Snap.LinkModuleSets;
using static LiquidXmlObjects.SnapConfigFile.SnapConfigFile.Snap;
using Reg = LiquidXmlObjects.SnapConfigFile.SnapConfigFile.Snap.LinkModuleSets.LinkModuleSet.PhysicalRegisterList.RegisterList;
using System.Diagnostics.Eventing.Reader;
using CommsLib;
using Windows.System;
using Task = System.Threading.Tasks.Task;
using Microsoft.Maui.Controls;
using CommsLib.Utilities;

namespace FenreRel;

public partial class AllParams : ContentPage
{
}
