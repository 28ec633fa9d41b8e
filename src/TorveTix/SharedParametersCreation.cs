/*
 * Binds five shared parameters from the add-in's own shared parameter file to the type level of
 * six built-in categories in the given document. The file is looked for next to the executing
 * assembly, and Revit releases before 2016 use a separate file. The application's shared parameter
 * file setting points at it only during this call and is restored in the finally block. Only the
 * definition group named "Layered Structures" is used, and its parameters are inserted under the
 * General group in one transaction. Any failure shows a dialog with the collected path notes
 * instead of propagating.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.IO;
using System.Reflection;

namespace Dravora
{
    class SharedParametersCreation
    {
        public void CreateSharedParameters(Document doc, Application app)
        {
            string debugMSG = "";

            // Categories that receive the binding; the one set built from them is shared by all
            // five inserted parameters.
            Category[] cats =
            {
                // Ceilings
                doc.Settings.Categories.get_Item(BuiltInCategory.OST_Ceilings),

                // Floors
                doc.Settings.Categories.get_Item(BuiltInCategory.OST_Floors),

                // Roofs
                doc.Settings.Categories.get_Item(BuiltInCategory.OST_Roofs),

                // Walls
                doc.Settings.Categories.get_Item(BuiltInCategory.OST_Walls),

                // StructuralFoundation
                doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFoundation),

                // Pads
                doc.Settings.Categories.get_Item(BuiltInCategory.OST_BuildingPad),
            };

            CategorySet set = app.Create.NewCategorySet();

            foreach( Category cat in cats)
            {
                set.Insert(cat);
            }


            // The user's current shared parameter file is kept so the finally block can put it
            // back.
            string argsafn  = app.SharedParametersFilename;
            string codebase = Assembly.GetExecutingAssembly().Location;
            string pathapp  = System.IO.Path.GetDirectoryName(codebase);
            string argfn    = new Uri(pathapp + "\\Dravora-SharedParameters.txt").ToString();

            if (int.Parse(app.VersionNumber) < 2016)
            {
                argfn = new Uri(pathapp + "\\Dravora-SharedParameters-2015.txt").ToString();
            }

            argfn  = argfn.Replace("/", "\\");
            argfn  = argfn.Replace("file:\\\\\\", "");
            argfn  = argfn.Replace("file:", ""); // UNC path of a network share keeps its leading \\

            // A missing file is only noted here; the note is shown if opening or binding later
            // throws.
            if (!System.IO.File.Exists(argfn))
                debugMSG = debugMSG + "File not found: " + argfn + "\r\n";

            try
            {
                app.SharedParametersFilename = argfn;

                DefinitionFile file = app.OpenSharedParameterFile();
                foreach (DefinitionGroup ExternalDefinitionGroup in file.Groups)
                {
                    if (ExternalDefinitionGroup.Name == "Layered Structures")
                    {
                        ExternalDefinition layers = ExternalDefinitionGroup.Definitions.get_Item("EN Layers") as ExternalDefinition;
                        ExternalDefinition layersAndWidths = ExternalDefinitionGroup.Definitions.get_Item("EN Layers and Widths") as ExternalDefinition;
                        ExternalDefinition widths = ExternalDefinitionGroup.Definitions.get_Item("EN Widths") as ExternalDefinition;
                        ExternalDefinition doNotUpdate = ExternalDefinitionGroup.Definitions.get_Item("EN Do Not Update") as ExternalDefinition;
                        ExternalDefinition typeString = ExternalDefinitionGroup.Definitions.get_Item("EN Type String") as ExternalDefinition;

                        using (Transaction tf1 = new Transaction(doc, "Add shared parameters"))
                        {
                            tf1.Start();

                            // One TypeBinding over the category set is reused for all five
                            // parameters, so each appears on types rather than instances of those
                            // categories.
                            TypeBinding typeBindings = app.Create.NewTypeBinding(set);

                            doc.ParameterBindings.Insert(layers, typeBindings, BuiltInParameterGroup.PG_GENERAL);
                            doc.ParameterBindings.Insert(layersAndWidths, typeBindings, BuiltInParameterGroup.PG_GENERAL);
                            doc.ParameterBindings.Insert(widths, typeBindings, BuiltInParameterGroup.PG_GENERAL);
                            doc.ParameterBindings.Insert(doNotUpdate, typeBindings, BuiltInParameterGroup.PG_GENERAL);
                            doc.ParameterBindings.Insert(typeString, typeBindings, BuiltInParameterGroup.PG_GENERAL);

                            tf1.Commit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TaskDialog.Show("ERROR", debugMSG + "\r\n\r\n" + ex.Message);
            }
            finally
            {
                app.SharedParametersFilename = argsafn;
            }
        }
    }
}
