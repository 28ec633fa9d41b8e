// Stands in for Revit, which can't run here: it builds a small model in the Revit API stand-in (stubs/RevitAPI),
// runs the Layers Manager command on it as Revit's "Layers Manager" button does, and prints what the command wrote.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Dravora;
using System;
using System.Globalization;
using System.Linq;

namespace RevitHost
{
    public static class Program
    {
        public static readonly string[] Parameters = { "EN Layers", "EN Widths", "EN Layers and Widths", "EN Type String", "EN Do Not Update" };

        [STAThread]
        static void Main()
        {
            Document doc = BuildModel("Basic Wall", "Compound Ceiling", "Basic Roof", "Foundation Slab");
            Console.WriteLine("Result: " + Run(doc, new Application("2020", LanguageType.English_USA)));

            foreach (ElementType type in new FilteredElementCollector(doc).WhereElementIsElementType())
            {
                Console.WriteLine("\n" + type.FamilyName + ": " + type.Name);
                foreach (string name in Parameters)
                {
                    Parameter parameter = type.LookupParameter(name);
                    Console.WriteLine("  " + name + ": " + (name == "EN Do Not Update" ? parameter?.AsInteger().ToString() : parameter?.AsString()));
                }
            }
        }

        // What Revit does when the button is pressed
        public static Result Run(Document doc, Application app)
        {
            // Revit shows this message to the user when Execute returns Failed; here it is dropped
            // and only the returned Result is printed.
            string message = "";
            // Revit also fills the command data with the active view and journal data; only the
            // application and its active document are set here.
            ExternalCommandData commandData = new ExternalCommandData { Application = new UIApplication(app, doc) };
            return new TorveTix().Execute(commandData, ref message, new ElementSet());
        }

        // Two or three types of each category, of the family names given, with their instances.
        // A type is "name|instances|layer,layer,..."; a layer is "function:material:width in feet[:var]", no material where it is empty;
        // the Structure layers form the core and the first of them carries the structural material; the other layers wrap.
        public static Document BuildModel(string wallFamily, string ceilingFamily, string roofFamily, string slabFamily)
        {
            Document doc = new Document();
            AddTypes(doc, BuiltInCategory.OST_Walls, (n, cs) => new WallType(wallFamily, n, cs), id => new Wall(id),
                "Exterior|2|Finish1:Brick:0.25,Insulation:Mineral wool:0.125,Structure:Concrete:0.5,Finish2:Plaster:0.0625",
                "Interior|1|Finish2:Plaster:0.0625,Structure::0.25,Finish2:Plaster:0.0625",
                "Unused|0|Structure:Concrete:0.5");
            AddTypes(doc, BuiltInCategory.OST_Floors, (n, cs) => new FloorType("Floor", n, cs), id => new Floor(id),
                "Concrete|1|Finish1:Timber:0.0625,Substrate:Screed:0.125:var,Structure:Concrete:0.5",
                "Timber|1|Finish1:Timber:0.0625,Structure:Timber:0.25");
            AddTypes(doc, BuiltInCategory.OST_Ceilings, (n, cs) => new CeilingType(ceilingFamily, n, cs), id => new Ceiling(id),
                "Plaster|2|Finish2:Plaster:0.0625,Structure:Timber:0.125",
                "Acoustic|1|Finish2::0.0625,Structure:Timber:0.125");
            AddTypes(doc, BuiltInCategory.OST_Roofs, (n, cs) => new RoofType(roofFamily, n, cs), id => new RoofBase(id),
                "Flat|1|Membrane::0.0625,Insulation:Mineral wool:0.5:var,Structure:Concrete:0.5",
                "Timber|1|Finish1:Timber:0.0625,Structure:Timber:0.5");
            AddTypes(doc, BuiltInCategory.OST_StructuralFoundation, (n, cs) => new FloorType(slabFamily, n, cs), id => new Floor(id),
                "Raft|1|Structure:Concrete:2",
                "Thin|1|Substrate:Gravel:0.25,Structure:Concrete:1");
            AddTypes(doc, BuiltInCategory.OST_BuildingPad, (n, cs) => new BuildingPadType("Pad", n, cs), id => new BuildingPad(id),
                "Gravel|1|Structure:Gravel:1",
                "Paved|1|Finish1:Concrete:0.25,Structure:Gravel:0.5");
            return doc;
        }

        static void AddTypes(Document doc, BuiltInCategory category, Func<string, CompoundStructure, HostObjAttributes> newType,
            Func<ElementId, Element> newInstance, params string[] types)
        {
            foreach (string[] type in types.Select(t => t.Split('|')))
            {
                string[][] layers = type[2].Split(',').Select(l => l.Split(':')).ToArray();
                CompoundStructure cs = new CompoundStructure(layers.Select(l => new CompoundStructureLayer(double.Parse(l[2], CultureInfo.InvariantCulture),
                    (MaterialFunctionAssignment)Enum.Parse(typeof(MaterialFunctionAssignment), l[0]), MaterialId(doc, l[1]))));
                cs.FirstCoreLayer = Array.FindIndex(layers, l => l[0] == "Structure");
                cs.LastCoreLayer = Array.FindLastIndex(layers, l => l[0] == "Structure");
                cs.StructuralMaterialIndex = Array.FindIndex(layers, l => l[0] == "Structure" && l[1] != "");
                cs.VariableLayerIndex = Array.FindIndex(layers, l => l.Length > 3);
                cs.WrappingLayers.UnionWith(Enumerable.Range(0, layers.Length).Where(i => !cs.IsCoreLayer(i)));
                cs.OpeningWrapping = OpeningWrappingCondition.Exterior;
                cs.EndCap = EndCapCondition.Exterior;

                ElementId typeId = doc.Add(newType(type[0], cs), category);
                for (int i = 0; i < int.Parse(type[1]); i++) doc.Add(newInstance(typeId), category);
            }
        }

        static ElementId MaterialId(Document doc, string name)
        {
            if (name == "") return ElementId.InvalidElementId;
            Element material = new FilteredElementCollector(doc).OfClass(typeof(Material)).FirstOrDefault(m => m.Name == name);
            return material?.Id ?? doc.Add(new Material(name));
        }
    }
}
