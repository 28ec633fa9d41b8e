// Stand-in for Revit's application and UI API (RevitAPI.dll, RevitAPIUI.dll): Revit is a CAD host that can't run here.
// It has the members that TorveTix calls; the host program builds an Application and hands it to the command.
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual }

    [AttributeUsage(AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; }
    }
}

namespace Autodesk.Revit.Creation
{
    public class Application
    {
        public CategorySet NewCategorySet() => new CategorySet();
        public TypeBinding NewTypeBinding(CategorySet categories) => new TypeBinding(categories);
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public enum LanguageType { English_USA, French, German, Italian, Japanese, Korean, Polish, Spanish, Chinese_Simplified, Chinese_Traditional, Brazilian_Portuguese, Russian, Czech }

    public class Application
    {
        public Application(string versionNumber, LanguageType language)
        {
            VersionNumber = versionNumber;
            Language = language;
        }
        public string VersionNumber { get; }
        public LanguageType Language { get; }
        public Creation.Application Create { get; } = new Creation.Application();
        public string SharedParametersFilename { get; set; }

        // Reads the tab-separated shared parameter file: GROUP rows (id, name) and PARAM rows (guid, name, data type, category, group id);
        // a name that is not rooted is read Windows-style from the root of the file system. Null where there is no such file.
        public DefinitionFile OpenSharedParameterFile()
        {
            string path = SharedParametersFilename ?? "";
            if (!Path.IsPathRooted(path)) path = "/" + path.Replace('\\', '/');
            if (!File.Exists(path)) return null;

            var groups = new Dictionary<string, DefinitionGroup>();
            foreach (string[] field in File.ReadAllLines(path).Select(line => line.Split('\t')))
            {
                if (field[0] == "GROUP") groups[field[1]] = new DefinitionGroup(field[2]);
                if (field[0] == "PARAM") groups[field[5]].Definitions.All.Add(new ExternalDefinition(field[2], field[3]));
            }
            return new DefinitionFile(groups.Values);
        }
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }
        public Document Document { get; }
    }

    public class UIApplication
    {
        public UIApplication(ApplicationServices.Application application, Document activeDocument)
        {
            Application = application;
            ActiveUIDocument = new UIDocument(activeDocument);
        }
        public ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; }
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    // Revit shows a dialog; here the title and text go to the console
    public class TaskDialog
    {
        public static void Show(string title, string mainInstruction) => Console.WriteLine(title + ": " + mainInstruction);
    }

    #region Ribbon: Revit draws it; here it only takes the button
    public enum ContextualHelpType { Url }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath) { }
    }

    public class PushButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) { }
        public ImageSource LargeImage { get; set; }
        public ImageSource Image { get; set; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        public void SetContextualHelp(ContextualHelp help) { }
    }

    public class RibbonPanel
    {
        public void AddItem(PushButtonData item) { }
    }

    public class UIControlledApplication
    {
        public RibbonPanel CreateRibbonPanel(string panelName) => new RibbonPanel();
    }
    #endregion
}
