/*
 * Drives the Layers Manager command through Program.Run on a model from Program.BuildModel.
 * Because Run blocks while the modal form is open, each test hands Run an action that a WinForms
 * Application.Idle handler calls once the form is visible. The action clicks buttons, picks items
 * or reads the tree. Afterwards the test reads type parameters back through collector lookups.
 * Settings are reset per test, but within one test they carry over from one Run to the next.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Dravora;
using RevitHost;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;
using Settings = Dravora.Properties.Settings;

// Runs TorveTix as Revit does, on the host's model, and answers its modal dialog from Application.Idle.
public class LayersManagerTests
{
    /// <summary>
    /// Default host for Run when a test passes no application.
    /// </summary>
    static readonly RevitApplication English = new RevitApplication("2020", LanguageType.English_USA);
    /// <summary>
    /// Multi-line parameter values end every layer, the last included, with the platform line
    /// break.
    /// </summary>
    static readonly string NL = Environment.NewLine;

    /// <summary>
    /// xUnit builds a new instance per test, so each test starts from the setting defaults: no
    /// prefix or suffix, Milimeters, "0.##", types with 0 instances shown and no ignore boxes
    /// ticked.
    /// </summary>
    public LayersManagerTests() { Settings.Default.Reset(); }

    static Document Model() => Program.BuildModel("Basic Wall", "Compound Ceiling", "Basic Roof", "Foundation Slab");

    /// <summary>
    /// The handler is hooked before Program.Run because Run only returns after the dialog closes.
    /// </summary>
    static Result Run(Document doc, Action<frmLayersManager> answer, RevitApplication app = null)
    {
        Exception error = null;
        EventHandler idle = null;
        idle = (s, e) =>
        {
            frmLayersManager form = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList().OfType<frmLayersManager>().FirstOrDefault();
            // Idle can fire before the form exists or is shown; the handler waits until it is.
            if (form == null || !form.Visible) return;
            // Unhooked before answering, so the answer runs once even though its clicks raise more
            // Idle events.
            System.Windows.Forms.Application.Idle -= idle;
            // A failed assertion is kept and the dialog cancelled so Run can return. It is then
            // rethrown below with its original stack trace.
            try { answer(form); }
            catch (Exception ex) { error = ex; form.DialogResult = DialogResult.Cancel; }
        };
        System.Windows.Forms.Application.Idle += idle;
        Result result = Program.Run(doc, app ?? English);
        // Removed again for the case where the form never became visible.
        System.Windows.Forms.Application.Idle -= idle;
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        return result;
    }

    /// <summary>
    /// Searches child controls too; [0] throws when no control has that name.
    /// </summary>
    static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];
    /// <summary>
    /// The Fill and Cancel buttons have a DialogResult, so clicking either one closes the modal
    /// form.
    /// </summary>
    static void Click(Form form, string button) => Find<Button>(form, button).PerformClick();

    // As a user picks an item: SelectionChangeCommitted is raised only by the user's own choice
    static void Pick(ComboBox box, string item)
    {
        box.SelectedItem = item;
        // Setting SelectedItem in code does not raise the event, so the protected raiser is
        // invoked through reflection.
        typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Single throws unless exactly one type has that family and name.
    /// </summary>
    static Element Type(Document doc, string family, string name) =>
        new FilteredElementCollector(doc).WhereElementIsElementType().Cast<ElementType>().Single(t => t.FamilyName == family && t.Name == name);

    /// <summary>
    /// Gives null for an empty parameter, and fails if the type has no such parameter.
    /// </summary>
    static string Get(Document doc, string family, string name, string parameter) => Type(doc, family, name).LookupParameter(parameter).AsString();

    [Fact]
    public void FillParametersWritesEachLayerInOrder()
    {
        Document doc = Model();
        Assert.Equal(Result.Succeeded, Run(doc, f => Click(f, "btnFill")));

        Assert.Equal("Brick" + NL + "Mineral wool" + NL + "Concrete" + NL + "Plaster" + NL, Get(doc, "Basic Wall", "Exterior", "EN Layers"));
        // Widths come from internal feet: 0.25 ft × 304.8 = 76.2 mm, and with "0.##" it prints as
        // 76.2mm.
        Assert.Equal("76.2mm" + NL + "38.1mm" + NL + "152.4mm" + NL + "19.05mm" + NL, Get(doc, "Basic Wall", "Exterior", "EN Widths"));
        Assert.Equal("Brick 76.2mm" + NL + "Mineral wool 38.1mm" + NL + "Concrete 152.4mm" + NL + "Plaster 19.05mm" + NL,
            Get(doc, "Basic Wall", "Exterior", "EN Layers and Widths"));
        // One <L> per layer. The core layer's function, material, thickness and <STR> sit inside
        // <C>…</C>, and wrap flags follow the thickness.
        Assert.Equal("<L><F>Finish1</F><M>Brick</M><T>76.2</T><W>True</W><WI>Exterior</WI><WE>Exterior</WE></L>"
            + "<L><F>Insulation</F><M>Mineral wool</M><T>38.1</T><W>True</W><WI>Exterior</WI><WE>Exterior</WE></L>"
            + "<L><C><F>Structure</F><M>Concrete</M><T>152.4</T><STR></C><W>False</W><WI>Exterior</WI><WE>Exterior</WE></L>"
            + "<L><F>Finish2</F><M>Plaster</M><T>19.05</T><W>True</W><WI>Exterior</WI><WE>Exterior</WE></L>", Get(doc, "Basic Wall", "Exterior", "EN Type String"));

        Assert.Equal("Timber 19.05mm" + NL + "Screed 38.1mm" + NL + "Concrete 152.4mm" + NL, Get(doc, "Floor", "Concrete", "EN Layers and Widths"));
        // The variable layer is marked with <VAR> after its thickness.
        Assert.Contains("<M>Screed</M><T>38.1</T><VAR>", Get(doc, "Floor", "Concrete", "EN Type String"));
    }

    [Fact]
    public void CancelRollsBackWhatTheDialogWrote()
    {
        Document doc = Model();
        // Read while the dialog is still open, so the value shows that parameters are already
        // written before Fill.
        string whileOpen = null;
        Assert.Equal(Result.Succeeded, Run(doc, f => { whileOpen = Get(doc, "Basic Wall", "Exterior", "EN Layers"); Click(f, "btnCancel"); }));

        Assert.StartsWith("Brick", whileOpen);
        // After Cancel, the first four parameters written are all empty again.
        foreach (string parameter in Program.Parameters.Take(4))
            Assert.Null(Get(doc, "Basic Wall", "Exterior", parameter));
    }

    [Fact]
    public void TreeShowsFamiliesTypesAndLayers()
    {
        frmLayersManager form = null;
        // The form is kept after closing so its tree can still be read.
        Run(Model(), f => { form = f; Click(f, "btnCancel"); });

        TreeNodeCollection families = form.treeView.Nodes;
        // Family nodes come in group order: ceilings, floors, roofs, slabs, pads, walls. Type
        // counts include types with no instances.
        Assert.Equal(new[] {
            "FAMILY: Compound Ceiling (types: 2) (instances: 3)", "FAMILY: Floor (types: 2) (instances: 2)",
            "FAMILY: Basic Roof (types: 2) (instances: 2)", "FAMILY: Foundation Slab (types: 2) (instances: 2)",
            "FAMILY: Pad (types: 2) (instances: 2)", "FAMILY: Basic Wall (types: 3) (instances: 3)" }, families.Cast<TreeNode>().Select(n => n.Text));
        TreeNode exterior = families["Walls"].Nodes["Exterior"];
        // 76.2 + 38.1 + 152.4 + 19.05 = 285.75 mm total, then the instance count 2 and a trailing
        // space.
        Assert.Equal("TYPE: Exterior (d=285.75mm) (2) ", exterior.Text);
        Assert.Equal("Concrete (152.4mm)", exterior.Nodes[2].Text);
        // The structural-material layer (Concrete, index 2) is blue.
        Assert.Equal(System.Drawing.Color.Blue, exterior.Nodes[2].ForeColor);
        // A type with 0 instances is gray.
        Assert.Equal(System.Drawing.Color.Gray, families["Walls"].Nodes["Unused"].ForeColor);
        Assert.Equal("<By Category> (76.2mm)", families["Walls"].Nodes["Interior"].Nodes[1].Text);
        // A layer with no material is shown as "<By Category>" in red.
        Assert.Equal(System.Drawing.Color.Red, families["Walls"].Nodes["Interior"].Nodes[1].ForeColor);
    }

    [Fact]
    public void DoNotUpdateKeepsLayersButWritesTypeString()
    {
        Document doc = Model();
        Run(doc, f => Click(f, "btnCancel"));
        Element wall = Type(doc, "Basic Wall", "Exterior");
        using (Transaction t = new Transaction(doc, "User ticks EN Do Not Update"))
        {
            t.Start();
            // Ticking EN Do Not Update in its own committed transaction, as a user would.
            wall.LookupParameter("EN Do Not Update").Set(1);
            wall.LookupParameter("EN Layers").Set("kept");
            t.Commit();
        }

        frmLayersManager form = null;
        Run(doc, f => { form = f; Click(f, "btnFill"); });

        // The flagged type keeps its layer text and gets no widths, yet its type string is still
        // written.
        Assert.Equal("kept", wall.LookupParameter("EN Layers").AsString());
        Assert.Null(wall.LookupParameter("EN Widths").AsString());
        Assert.StartsWith("<L><F>Finish1</F><M>Brick</M>", wall.LookupParameter("EN Type String").AsString());
        Assert.EndsWith("(NOT UPDATING)", form.treeView.Nodes["Walls"].Nodes["Exterior"].Text);
        // The other types are filled as usual.
        Assert.StartsWith("Plaster", Get(doc, "Basic Wall", "Interior", "EN Layers"));
    }

    [Fact]
    public void SavedOptionsRedoTreeAndParametersAndLastToNextRun()
    {
        Document doc = Model();
        string tree = null, layers = null;
        Run(doc, f =>
        {
            f.txtPrefix.Text = "[";
            Click(f, "btnSave");
            // Save writes parameters at once, so the first prefix already shows here.
            layers = Get(doc, "Basic Wall", "Exterior", "EN Layers");
            Pick(f.cmbxUnits, "Centimeters");
            Pick(f.cmbxUnitDecimalFormat, "0.0");
            f.txtSuffix.Text = "]";
            Click(f, "btnSave");
            tree = f.treeView.Nodes["Walls"].Nodes["Exterior"].Text + f.lblUnitSymbol.Text;
            Click(f, "btnFill");
        });

        // 285.75 mm is 28.575 cm, which prints as 28.6 with "0.0"; the unit label becomes "cm".
        Assert.Equal("TYPE: Exterior (d=28.6cm) (2) cm", tree);
        // 76.2 mm becomes 7.6cm and 19.05 mm becomes 1.9cm, each line wrapped in prefix and
        // suffix.
        Assert.Equal("[Brick 7.6cm]" + NL + "[Mineral wool 3.8cm]" + NL + "[Concrete 15.2cm]" + NL + "[Plaster 1.9cm]" + NL,
            Get(doc, "Basic Wall", "Exterior", "EN Layers and Widths"));
        Assert.StartsWith("[Brick" + NL, layers);

        // A new Run shows that units, number format and suffix were kept from the saved settings.
        Run(doc, f => { tree = f.treeView.Nodes["Walls"].Nodes["Exterior"].Nodes[0].Text + f.txtSuffix.Text; Click(f, "btnCancel"); });
        Assert.Equal("Brick (7.6cm)]", tree);
    }

    [Fact]
    public void TypesWithoutInstancesCanBeLeftOut()
    {
        Document doc = Model();
        bool shownBefore = false, shownAfter = true;
        Run(doc, f =>
        {
            shownBefore = f.treeView.Nodes["Walls"].Nodes.ContainsKey("Unused");
            // Setting Checked raises CheckedChanged, which rebuilds the tree at once.
            f.chbxShow0Instances.Checked = false;
            shownAfter = f.treeView.Nodes["Walls"].Nodes.ContainsKey("Unused");
            Click(f, "btnCancel");
        });
        Assert.True(shownBefore);
        Assert.False(shownAfter);

        Run(doc, f => Click(f, "btnFill"));
        // On this fill, the type with no instances gets no layer text.
        Assert.Null(Type(doc, "Basic Wall", "Unused").LookupParameter("EN Layers").AsString());
        Assert.StartsWith("Brick", Get(doc, "Basic Wall", "Exterior", "EN Layers"));
    }

    [Fact]
    public void EachIgnoreBoxDropsItsPartOfTheTypeString()
    {
        Document doc = Model();
        // Each box is paired with the tag it removes; "<W" matches <W>, <WI> and <WE> alike.
        var boxes = new[] { ("chbxIgnoreInCore", "<C>"), ("chbxIgnoreFunction", "<F>"), ("chbxIgnoreIsStructural", "<STR>"), ("chbxIgnoreVariable", "<VAR>"),
            ("chbxIgnoreMaterial", "<M>"), ("chbxIgnoreThickness", "<T>"), ("chbxIgnoreWraps", "<W") };
        Run(doc, f =>
        {
            foreach (var (name, part) in boxes)
            {
                Assert.Contains(part, Get(doc, "Floor", "Concrete", "EN Type String"));
                Find<CheckBox>(f, name).Checked = true;
                Click(f, "btnSave");
                string typeString = Get(doc, "Floor", "Concrete", "EN Type String");
                Assert.DoesNotContain(part, typeString);
                Assert.StartsWith("<L>", typeString);
                // Unticked and saved again so the next box starts from a full type string.
                Find<CheckBox>(f, name).Checked = false;
                Click(f, "btnSave");
            }
            Click(f, "btnCancel");
        });
    }

    [Fact]
    public void FamilyNamesFollowRevitsLanguageAndVersion()
    {
        // Localized family names for each version and language; unknown language 99 uses the
        // English names.
        var cases = new[] {
            ("2020", LanguageType.French, "Mur de base", "Plafond composé", "Toit de base", "Radier"),
            ("2020", (LanguageType)99, "Basic Wall", "Compound Ceiling", "Basic Roof", "Foundation Slab"),
            ("2019", LanguageType.Czech, "Základní stěna", "Vícevrstvý strop", "Základní střecha", "Základová deska"),
            ("2018", LanguageType.Japanese, "標準壁", "複層天井", "標準屋根", "べた基礎"),
            ("2015", LanguageType.English_USA, "Basic Wall", "Compound Ceiling", "Basic Roof", "Foundation Slab") };
        foreach (var (version, language, wall, ceiling, roof, slab) in cases)
        {
            int[] types = null;
            Result result = Run(Program.BuildModel(wall, ceiling, roof, slab), f =>
            {
                types = f.treeView.Nodes.Cast<TreeNode>().Select(n => n.Nodes.Count).ToArray();
                Click(f, "btnCancel");
            }, new RevitApplication(version, language));
            Assert.Equal(Result.Succeeded, result);
            // Each family node has the same number of types whatever the names.
            Assert.Equal(new[] { 2, 2, 2, 2, 2, 3 }, types);
        }
    }

    [Fact]
    public void MissingSharedParameterFileFailsAndWritesNothing()
    {
        // The shared parameter file sits next to the assembly; it is moved away and restored in
        // finally.
        string file = Path.Combine(Path.GetDirectoryName(typeof(TorveTix).Assembly.Location), "Dravora-SharedParameters.txt");
        TextWriter console = Console.Out;
        StringWriter shown = new StringWriter();
        File.Move(file, file + ".moved");
        try
        {
            Console.SetOut(shown);
            Document doc = Model();
            Assert.Equal(Result.Failed, Run(doc, f => Click(f, "btnFill")));
            // The parameter was never created, so the lookup itself gives null.
            Assert.Null(Type(doc, "Basic Wall", "Exterior").LookupParameter("EN Layers"));
        }
        finally
        {
            Console.SetOut(console);
            File.Move(file + ".moved", file);
        }
        // TaskDialog.Show writes "title: text" to the console, so the captured output holds the
        // error.
        Assert.Contains("ERROR: File not found: ", shown.ToString());
    }
}
