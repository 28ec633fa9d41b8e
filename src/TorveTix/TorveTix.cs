/*
 * Runs a Revit command that lists the layered types of floors, pads, ceilings, roofs, foundation
 * slabs and walls in a tree on a dialog and writes text summaries of each type's material layers
 * into shared type parameters. Execute binds the shared parameters, picks label text from the
 * application language, gathers the types, then opens one transaction in which createTree both
 * fills the tree and writes the parameter values. Dialog events change the static options and
 * rebuild the tree inside that same open transaction, so OK commits every write and any other
 * result rolls them all back. Options persist through the user settings.
 */
#region Namespaces
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
#endregion

//-----------------------------------------------------------------------------
// TorveTix
//-----------------------------------------------------------------------------
namespace Dravora
{
    [Autodesk.Revit.Attributes.Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
    public class TorveTix : IExternalCommand
    {
        #region Variables
        #region Generic Variables
        /// <summary>
        /// Label set indexed as floor, ceiling, roof, foundation slab, wall, pad; Execute replaces
        /// it through SetLang.
        /// </summary>
        private string[] Lang = English_USA;

        // String parameters from family and instances has to be the same one used in "revit format"
        private string EN_layersAndWidths = "EN Layers and Widths";
        private string EN_Layers          = "EN Layers";
        private string EN_Widths          = "EN Widths";
        private string EN_DoNotUpdate     = "EN Do Not Update";
        private string EN_TypeString      = "EN Type String";

        /// <summary>
        /// Default unit name; LoadAppSettings overwrites it from the saved settings.
        /// </summary>
        private string     UNITTYPENAME = "Milimeters";
        /// <summary>
        /// When false, createTree skips types with no instances, so their parameters are not
        /// written either.
        /// </summary>
        private bool            Show0instances = true;

        private Document      doc;

        /// <summary>
        /// Fonts by node kind: family roots, used types, unused or not-updating types, core layers,
        /// and structural layers.
        /// </summary>
        private readonly System.Drawing.Font familyNodeFont =
          new System.Drawing.Font("Arial", 7.5f, System.Drawing.FontStyle.Regular);
        private readonly System.Drawing.Font typeNodeFont   =
          new System.Drawing.Font("Arial", 7f, System.Drawing.FontStyle.Bold);
        private readonly System.Drawing.Font typeNodeFont0instaces = 
          new System.Drawing.Font("Arial", 7f, System.Drawing.FontStyle.Regular);
        private readonly System.Drawing.Font inCoreNodeFont =
          new System.Drawing.Font("Arial", 7f, System.Drawing.FontStyle.Underline);
        private readonly System.Drawing.Font inCoreStructuralNodeFont =
          new System.Drawing.Font("Arial", 7f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);

        /// <summary>
        /// One dialog per command object; Execute attaches its handlers before showing it.
        /// </summary>
        frmLayersManager      form = new frmLayersManager();

        eWalls                wallsList;
        eFloors               floorsList;
        eCeilings             ceilingsList;
        ePads                 padsList;
        eRoofs                roofsList;
        eSlabs                slabsList;

        /// <summary>
        /// Types from all six lists in floors, pads, ceilings, roofs, slabs, walls order, which is
        /// the order createTree adds type nodes.
        /// </summary>
        List<eLayeredType> allTypes;

        #endregion

        #region Language
        // This is the list of translations for the names 'Floors', 'Compund ceilings', 'Roofs', 'Foundation slabs', 'Walls', 'Pads' translated to different languages
        private static string[] English_USA         = new string[] { "Floor", "Compound Ceiling", "Basic Roof", "Foundation Slab", "Basic Wall", "Pad" };
        private static string[] French              = new string[] { "Sol", "Plafond composé", "Toit de base", "Radier", "Mur de base", "Terre-plein" };
        private static string[] German              = new string[] { "Geschossdecke", "Deckensystem", "Basisdach", "Bodenplatte", "Basiswand", "Sohle" };
        private static string[] Italian             = new string[] { "Pavimento", "Controsoffitto composto", "Tetto di base", "Platea", "Muro di base", "Piattaforma" };
        private static string[] Japanese            = new string[] { "床", "天井", "標準屋根", "べた基礎", "標準壁", "舗装" };
        private static string[] Korean              = new string[] { "바닥", "복합 천장", "기본 지붕", "기초 슬래브", "기본 벽", "패드" };
        private static string[] Polish              = new string[] { "Strop", "Sufit złożony", "Dach podstawowy", "Płyta fundamentowa", "Ściana podstawowa", "Płyta" };
        private static string[] Spanish             = new string[] { "Suelo", "Techo compuesto", "Cubierta básica", "Losa de cimentación", "Muro básico", "Plataforma" };
        private static string[] Chinese_Simplified  = new string[] { "楼板", "复合天花板", "基本屋顶", "基础底板", "基本墙", "建筑地坪" };
        private static string[] Chinese_Traditional = new string[] { "樓板", "複合天花板", "基本屋頂", "基板", "基本牆", "建築地坪" };
        private static string[] Brazilian_Portuguese= new string[] { "Piso", "Forro composto", "Telhado básico", "Laje de fundação", "Parede básica", "Plataforma" };
        private static string[] Russian             = new string[] { "Перекрытие", "Многослойный потолок", "Базовая крыша", "Фундаментная плита", "Базовая стена", "Основание" };
        private static string[] Czech               = new string[] { "Podlaha", "Vícevrstvý podhled", "Základní střecha", "Základová deska", "Základní stěna", "Deska" };
        #endregion
        #region Options variables
        /// <summary>
        /// Formatting options read by CreateMaterialLayersNodes: PREFIX starts each written line,
        /// SPACER separates name and width, SUFFIX ends each line of the Layers and Widths text.
        /// </summary>
        public static string PREFIX        = "";
        public static string SPACER        = " ";
        public static string SUFFIX        = "";
        public static string UNITSYMBOL    = "mm";
        /// <summary>
        /// Numeric format for widths in labels and in the Layers, Widths and Layers and Widths
        /// texts; "0.##" prints 12.5 as 12.5 and 300.0 as 300.
        /// </summary>
        public static string strNumberFormat = "0.##";
        public static DisplayUnitType UNTYPE = DisplayUnitType.DUT_MILLIMETERS;

        /// <summary>
        /// Each flag removes one tag from the EN Type String text built per layer.
        /// </summary>
        public static bool ignoreCore = false;
        public static bool ignoreWraps = false;
        public static bool ignoreIsStructural = false;
        public static bool ignoreIsVariable = false;
        public static bool ignoreFunction = false;
        public static bool ignoreMaterial = false;
        public static bool ignoreThickness = false;

        public static bool ignoreWrapAtInserts = false;
        public static bool ignoreWrapAtEnds = false;
        #endregion
        #endregion

        //---------------------------------------------------------------------
        // EXECUTE
        //---------------------------------------------------------------------
        public Result Execute(ExternalCommandData commandData,
          ref string message, ElementSet elements)
        {
            // Handlers are attached before the dialog opens; some of them rebuild the tree and so
            // rewrite parameters while the transaction below is still open.
            form.cmbxChanged += new System.EventHandler(this.CmbxUnits_SelectionChangeCommitted);
            form.cmbxUnitDecimalFormat_ChangeCommitted += new EventHandler(this.cmbxUnitDecimalFormat_ChangeCommitted);
            form.chbxShow0Instances_Changed += new EventHandler(this.chbxShow0Instances_CheckedChanged);
            form.chbxIgnore_Changed += new EventHandler(this.chbxIgnores_Changed);
            form.btnSaved += new EventHandler(Save_Changes);

            // Only fields are set here, before the document is known; nothing touches the model.
            LoadAppSettings();

            UIDocument uiDoc = commandData.Application.ActiveUIDocument;
            doc = uiDoc.Document;
            Autodesk.Revit.ApplicationServices.Application app = commandData.Application.Application;

            SharedParametersCreation sharedParams = new SharedParametersCreation();
            // Runs and commits its own transaction, so the EN parameters are bound to the types
            // before createTree looks them up and writes them.
            sharedParams.CreateSharedParameters(doc, app);

            // Index 1 of the Czech and Japanese arrays is swapped for older releases; the arrays
            // are static, so the change lasts for the rest of the Revit session.
            if (int.Parse(app.VersionNumber) < 2020) { Czech[1] = "Vícevrstvý strop"; }
            if (int.Parse(app.VersionNumber) < 2019) { Japanese[1] = "複層天井"; }

            // app.Language.ToString() yields the language enum name, which SetLang matches against
            // its cases.
            Lang = SetLang(app.Language.ToString());

            // Floors and pads get no label text, while the other lists receive the localized name
            // of their system family.
            floorsList    = new eFloors(doc);
            padsList      = new ePads(doc);
            ceilingsList  = new eCeilings(doc, Lang[1]);
            roofsList     = new eRoofs(doc, Lang[2]);
            slabsList     = new eSlabs(doc, Lang[3]);
            wallsList     = new eWalls(doc, Lang[4]);

            allTypes = new List<eLayeredType>();
            allTypes.AddRange(floorsList.Types);
            allTypes.AddRange(padsList.Types);
            allTypes.AddRange(ceilingsList.Types);
            allTypes.AddRange(roofsList.Types);
            allTypes.AddRange(slabsList.Types);
            allTypes.AddRange(wallsList.Types);

            try
            {
                // Parameter writes made by createTree and by every later rebuild from dialog
                // events belong to this transaction.
                using (Transaction transaction = new Transaction(doc, "Layers command"))
                {
                    transaction.Start();

                    // Sets UNTYPE and UNITSYMBOL from the unit combo box before any width is
                    // converted.
                    SelectUnitTypeAndSymbol();

                    createTree();

                    form.ShowDialog();

                    // Only OK keeps the written values; closing or cancelling rolls them back,
                    // while the settings below are still saved.
                    switch (form.DialogResult)
                    {
                        case DialogResult.OK:
                            transaction.Commit();
                            break;
                        default:
                            transaction.RollBack();
                            break;
                    }
                }
                SaveAppSettings();
                return Result.Succeeded;
            }
            catch (Exception ex)
            {
                TaskDialog.Show("ERROR", ex.Message + "\r\n\r\nData: \r\n" + ex.Data?.ToString());
                return Result.Failed;
            }
        }

        //---------------------------------------------------------------------
        // SET LANGUAGE
        //---------------------------------------------------------------------
        private string[] SetLang(string language)
        {
            // Any language without a case falls back to the English labels.
            switch (language)
            {
                case "English_USA":
                    return English_USA;
                case "French":
                    return French;
                case "German":
                    return German;
                case "Italian":
                    return Italian;
                case "Japanese":
                    return Japanese;
                case "Korean":
                    return Korean;
                case "Polish":
                    return Polish;
                case "Spanish":
                    return Spanish;
                case "Chinese_Simplified":
                    return Chinese_Simplified;
                case "Chinese_Traditional":
                    return Chinese_Traditional;
                case "Brazilian_Portuguese":
                    return Brazilian_Portuguese;

                case "Russian":
                    return Russian;

                case "Czech":
                    return Czech;

                default:
                    return English_USA;
            }
        }

        //---------------------------------------------------------------------
        // CREATE TREE
        //---------------------------------------------------------------------
        private void createTree()
        {
            // Root nodes are keyed by group names that each eLayeredType.GroupName must match,
            // because CreateLayerNode finds its parent with Nodes[type.GroupName]; labels read
            // like FAMILY: Basic Wall (types: 12) (instances: 340).
            List<TreeNode> AllFamilies = new List<TreeNode>();
            // BeginUpdate and EndUpdate hold repainting while the whole tree is cleared and
            // rebuilt; every rebuild also rewrites the parameters.
            form.treeView.BeginUpdate();
            form.treeView.Nodes.Clear();
            
            TreeNode Ceilings       = form.treeView.Nodes.Add("Ceilings", 
                string.Format("FAMILY: {0} (types: {1}) (instances: {2})", 
                Lang[1], ceilingsList.Types.Count.ToString(), ceilingsList.AllInstances.Count.ToString()));
            TreeNode Floors         = form.treeView.Nodes.Add("Floors", 
                string.Format("FAMILY: {0} (types: {1}) (instances: {2})", 
                Lang[0], floorsList.Types.Count.ToString(), floorsList.AllInstances.Count.ToString()));
            TreeNode Roofs          = form.treeView.Nodes.Add("Roofs", 
                 string.Format("FAMILY: {0} (types: {1}) (instances: {2})", 
                 Lang[2], roofsList.Types.Count.ToString(), roofsList.AllInstances.Count.ToString()));
            TreeNode Slabs          = form.treeView.Nodes.Add("Structural Foundations", 
                 string.Format("FAMILY: {0} (types: {1}) (instances: {2})", 
                 Lang[3], slabsList.Types.Count.ToString(), slabsList.AllInstances.Count.ToString()));
            TreeNode Pads           = form.treeView.Nodes.Add("Site > Pads", 
                 string.Format("FAMILY: {0} (types: {1}) (instances: {2})", 
                 Lang[5], padsList.Types.Count.ToString(), padsList.AllInstances.Count.ToString()));
            TreeNode Walls          = form.treeView.Nodes.Add("Walls", 
                 string.Format("FAMILY: {0} (types: {1}) (instances: {2})", 
                 Lang[4], wallsList.Types.Count.ToString(), wallsList.AllInstances.Count.ToString()));

            AllFamilies.Add(Ceilings);
            AllFamilies.Add(Floors);
            AllFamilies.Add(Pads);
            AllFamilies.Add(Roofs);
            AllFamilies.Add(Slabs);
            AllFamilies.Add(Walls);

            foreach (TreeNode fmly in AllFamilies)
            {
                fmly.NodeFont = familyNodeFont;
            }

            // A hidden type gets neither a node nor parameter writes, because both calls are
            // skipped together.
            foreach (eLayeredType type in allTypes)
            {
                if (Show0instances)
                {
                    CreateLayerNode(type);
                    CreateMaterialLayersNodes(type);
                }
                else
                {
                    if (type.NumberOfInstances > 0)
                    {
                        CreateLayerNode(type);
                        CreateMaterialLayersNodes(type);
                    }
                }
            }
            form.treeView.EndUpdate();
        }

        private void CreateLayerNode(eLayeredType type)
        {
            // The EN Do Not Update value is read as an integer; 1 marks the type as not updating,
            // any other value as updating.
            int DoNotUpdateValue = doc.GetElement(type.id).LookupParameter(EN_DoNotUpdate).AsInteger();

            string dnU = "";
            if (DoNotUpdateValue == 1) 
                dnU = "(NOT UPDATING)";

            // Thickness arrives in internal feet; with millimeters 0.984252 ft gives 300, so the
            // label reads TYPE: Generic (d=300mm) (4) followed by the not-updating marker if set.
            double typeThk   = UnitUtils.ConvertFromInternalUnits(type.Thickness, UNTYPE);

            TreeNode typeNode       = form.treeView.Nodes[type.GroupName].Nodes.Add(
                type.Type_Name, string.Format("TYPE: {0} (d={1}{2}) ({3}) {4}", type.Type_Name, typeThk.ToString(strNumberFormat), UNITSYMBOL, type.NumberOfInstances.ToString(), dnU));

            // Unused and not-updating types both show gray in regular weight; the rest are bold.
            if (type.NumberOfInstances == 0 || DoNotUpdateValue == 1)
            {
                typeNode.NodeFont = typeNodeFont0instaces;
                typeNode.ForeColor = System.Drawing.Color.Gray;
            }
            else
            {
                typeNode.NodeFont       = typeNodeFont;
            }
        }

        private void CreateMaterialLayersNodes(eLayeredType type)
        {
            // Builds four texts in one pass over the compound structure's layers, adding one tree
            // node per layer along the way.
            int layersNumber = type.MaterialLayers.LayerCount;
            string fieldLayersAndWidths = "";
            string fieldLayers = "";
            string fieldWidths = "";
            string fieldTypeString = "";

            int DoNotUpdateValue = -1;

            for (int i = 0; i < layersNumber; i++)
            {
                double layerWidth = UnitUtils.ConvertFromInternalUnits(type.MaterialLayer[i].Width, UNTYPE);
                string LayerName = type.MaterialLayer[i].MaterialName.Trim();

                // The parent type node is found by its Type_Name key inside its group node, so
                // CreateLayerNode must run first.
                TreeNode node = form.treeView.Nodes[type.GroupName].Nodes[type.Type_Name].Nodes.Add(string.Format("{0} ({1}{2})", LayerName, layerWidth.ToString(strNumberFormat), UNITSYMBOL));

                // Each layer adds one <L> element; with no ignore flag set, a structural core
                // layer yields
                // <L><C><F>Structure</F><M>Concrete</M><T>300</T><STR></C><W>True</W><WI>...</WI><WE>...</WE></L>,
                // plus <VAR> if it is the variable layer.
                fieldTypeString += "<L>";

                if (type.MaterialLayers.IsCoreLayer(i) && !ignoreCore) { fieldTypeString += "<C>"; }

                if (!ignoreFunction)                                { fieldTypeString += "<F>" + type.MaterialLayers.GetLayerFunction(i).ToString() + "</F>"; }
                if (!ignoreMaterial)                                { fieldTypeString += "<M>" + LayerName + "</M>"; }
                // Thickness here uses the default ToString, not strNumberFormat, so the full
                // converted value is kept.
                if (!ignoreThickness)                               { fieldTypeString += "<T>" + layerWidth.ToString() + "</T>"; }
                if (type.MaterialLayer[i].IsStructuralMaterial && !ignoreIsStructural)
                                                                    { fieldTypeString += "<STR>"; }
                if (type.MaterialLayers.VariableLayerIndex == i && !ignoreIsVariable)
                                                                    { fieldTypeString += "<VAR>"; }

                if (type.MaterialLayers.IsCoreLayer(i) && !ignoreCore) { fieldTypeString += "</C>"; }

                // Opening and end wrapping are type-wide values repeated in every layer; one
                // checkbox drives all three wrap tags.
                if (!ignoreWraps) {fieldTypeString += "<W>" + type.MaterialLayers.ParticipatesInWrapping(i).ToString() + "</W>"; }
                if (!ignoreWraps) {fieldTypeString += "<WI>" + type.MaterialLayers.OpeningWrapping.ToString() + "</WI>"; }
                if (!ignoreWraps) {fieldTypeString += "<WE>" + type.MaterialLayers.EndCap.ToString() + "</WE>"; }
                fieldTypeString += "</L>";

                // Later checks win: a structural layer gets the bold underlined font and blue even
                // when not core, and a layer without material turns red while keeping its font.
                if (type.MaterialLayers.IsCoreLayer(i))
                    node.NodeFont = inCoreNodeFont;
                if (type.MaterialLayer[i].IsStructuralMaterial)
                {
                    node.NodeFont  = inCoreStructuralNodeFont;
                    node.ForeColor = System.Drawing.Color.Blue;
                }
                if (!type.MaterialLayer[i].HasMaterial)
                {
                    node.ForeColor = System.Drawing.Color.Red;
                }

                // Every line ends with Environment.NewLine, giving one line per layer; with PREFIX
                // and SUFFIX empty and SPACER a space, a 300 mm Concrete layer adds Concrete to
                // Layers, 300mm to Widths and Concrete 300mm to Layers and Widths.
                fieldLayers += string.Format("{0}{1}", PREFIX, LayerName) + Environment.NewLine;
                fieldWidths += string.Format("{0}{1}", layerWidth.ToString(strNumberFormat), UNITSYMBOL) + Environment.NewLine;
                fieldLayersAndWidths += string.Format("{0}{1}{2}{3}{4}{5}", PREFIX, LayerName, SPACER, layerWidth.ToString(strNumberFormat), UNITSYMBOL, SUFFIX) + Environment.NewLine;
            }

            // Not-updating types keep their three readable texts, but EN Type String below is
            // written in every case.
            DoNotUpdateValue = doc.GetElement(type.id).LookupParameter(EN_DoNotUpdate).AsInteger();
            if (DoNotUpdateValue != 1)
            {
                doc.GetElement(type.id).LookupParameter(EN_layersAndWidths).Set(fieldLayersAndWidths);
                doc.GetElement(type.id).LookupParameter(EN_Layers).Set(fieldLayers);
                doc.GetElement(type.id).LookupParameter(EN_Widths).Set(fieldWidths);
            }
            doc.GetElement(type.id).LookupParameter(EN_TypeString).Set(fieldTypeString);
        }

        //---------------------------------------------------------------------
        // SELECT UNIT TYPE AND SYMBOL
        //---------------------------------------------------------------------
        public void SelectUnitTypeAndSymbol()
        {
            // The combo box must have a selected item; any text without a case falls back to
            // millimeters.
            string unitTypeName = form.cmbxUnits.SelectedItem.ToString();

            switch (unitTypeName)
            {
                case "Decimal feet":
                    UNTYPE = DisplayUnitType.DUT_DECIMAL_FEET;
                    UNITSYMBOL = "'";
                    break;

                case "Decimal inches":
                    UNTYPE = DisplayUnitType.DUT_DECIMAL_INCHES;
                    UNITSYMBOL = "\"";
                    break;

                case "Meters":
                    UNTYPE = DisplayUnitType.DUT_METERS;
                    UNITSYMBOL = "m";
                    break;

                case "Decimeters":
                    UNTYPE = DisplayUnitType.DUT_DECIMETERS;
                    UNITSYMBOL = "dm";
                    break;

                case "Centimeters":
                    UNTYPE = DisplayUnitType.DUT_CENTIMETERS;
                    UNITSYMBOL = "cm";
                    break;

                case "Milimeters":
                    UNTYPE = DisplayUnitType.DUT_MILLIMETERS;
                    UNITSYMBOL = "mm";
                    break;

                default:
                    UNTYPE = DisplayUnitType.DUT_MILLIMETERS;
                    UNITSYMBOL = "mm";
                    break;
            }

            form.lblUnitSymbol.Text = UNITSYMBOL;
        }

        //---------------------------------------------------------------------
        // * EVENTS *
        //---------------------------------------------------------------------
        private void CmbxUnits_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The tree is not rebuilt here, so new units reach labels and parameters on the next
            // createTree call.
            UNITTYPENAME = form.cmbxUnits.SelectedItem.ToString();
            SelectUnitTypeAndSymbol();
        }

        private void cmbxUnitDecimalFormat_ChangeCommitted(object sender, EventArgs e)
        {
            // Stored without rebuilding; takes effect on the next createTree call.
            strNumberFormat = form.cmbxUnitDecimalFormat.SelectedItem.ToString();
        }

        private void chbxShow0Instances_CheckedChanged(object sender, EventArgs e)
        {
            // Saves and rebuilds at once, which also writes parameters for types that become
            // visible.
            Show0instances = form.chbxShow0Instances.Checked;
            SaveAppSettings();
            createTree();
        }

        private void chbxIgnores_Changed(object sender, EventArgs e)
        {
            // All ignore flags, the prefix and the suffix are read together whenever any ignore
            // checkbox changes.
            ignoreCore = form.chbxIgnoreInCore.Checked;
            ignoreFunction = form.chbxIgnoreFunction.Checked;
            ignoreIsStructural = form.chbxIgnoreIsStructural.Checked;
            ignoreIsVariable = form.chbxIgnoreVariable.Checked;
            ignoreMaterial = form.chbxIgnoreMaterial.Checked;
            ignoreThickness = form.chbxIgnoreThickness.Checked;

            // The single wraps checkbox sets all three wrap flags to the same value.
            ignoreWrapAtEnds = form.chbxIgnoreWraps.Checked;
            ignoreWrapAtInserts = form.chbxIgnoreWraps.Checked;
            ignoreWraps = form.chbxIgnoreWraps.Checked;

            PREFIX = form.txtPrefix.Text;
            SUFFIX = form.txtSuffix.Text;
        }

        private void Save_Changes(object sender, EventArgs e)
        {
            // Saving then reloading sets the fields to the stored values, including the number
            // format and show-unused flag taken from the controls, before the tree and parameters
            // are rebuilt.
            SaveAppSettings();
            LoadAppSettings();
            createTree();
        }

        private void LoadAppSettings()
        {
            // Only fields are set; the form's controls are not updated from the settings here.
            PREFIX              = Dravora.Properties.Settings.Default.PREFIX;
            SUFFIX              = Dravora.Properties.Settings.Default.SUFFIX;
            strNumberFormat     = Dravora.Properties.Settings.Default.strNumberFormat;
            UNITTYPENAME        = Dravora.Properties.Settings.Default.UNITTYPENAME;
            Show0instances      = Dravora.Properties.Settings.Default.Show0instances;

            ignoreCore          = Dravora.Properties.Settings.Default.IgnoreCore;
            ignoreFunction      = Dravora.Properties.Settings.Default.IgnoreFunction;
            ignoreIsStructural  = Dravora.Properties.Settings.Default.IgnoreIsStructural;
            ignoreIsVariable    = Dravora.Properties.Settings.Default.IgnoreIsVariable;
            ignoreMaterial      = Dravora.Properties.Settings.Default.IgnoreMaterial;
            ignoreThickness     = Dravora.Properties.Settings.Default.IgnoreThickness;

            ignoreWrapAtEnds    = Dravora.Properties.Settings.Default.IgnoreWrapAtEnds;
            ignoreWrapAtInserts = Dravora.Properties.Settings.Default.IgnoreWrapAtInserts;
            ignoreWraps         = Dravora.Properties.Settings.Default.IgnoreWraps;
        }

        private void SaveAppSettings()
        {
            Dravora.Properties.Settings.Default.PREFIX = PREFIX;
            Dravora.Properties.Settings.Default.SUFFIX = SUFFIX;
            // Number format, unit name and the show-unused flag come from the controls rather than
            // the fields, so both combo boxes need a selected item.
            Dravora.Properties.Settings.Default.strNumberFormat = form.cmbxUnitDecimalFormat.SelectedItem.ToString();
            Dravora.Properties.Settings.Default.UNITTYPENAME = form.cmbxUnits.SelectedItem.ToString();
            Dravora.Properties.Settings.Default.Show0instances = form.chbxShow0Instances.Checked;

            Dravora.Properties.Settings.Default.IgnoreCore = ignoreCore;
            Dravora.Properties.Settings.Default.IgnoreFunction = ignoreFunction;
            Dravora.Properties.Settings.Default.IgnoreIsStructural = ignoreIsStructural;
            Dravora.Properties.Settings.Default.IgnoreIsVariable = ignoreIsVariable;
            Dravora.Properties.Settings.Default.IgnoreMaterial = ignoreMaterial;
            Dravora.Properties.Settings.Default.IgnoreThickness = ignoreThickness;

            Dravora.Properties.Settings.Default.IgnoreWrapAtEnds = ignoreWrapAtEnds;
            Dravora.Properties.Settings.Default.IgnoreWrapAtInserts = ignoreWrapAtInserts;
            Dravora.Properties.Settings.Default.IgnoreWraps = ignoreWraps;
            // Save persists the values so LoadAppSettings restores them on the next run.
            Dravora.Properties.Settings.Default.Save();
        }

    }
}
