// Stand-in for Revit's database API (Autodesk.Revit.DB): Revit is a CAD host that can't run here.
// It holds a model in memory with the members that TorveTix calls, and does their work as Revit does:
// parameters exist once bound to a category, and values and bindings change only inside a transaction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum BuiltInCategory { OST_Ceilings, OST_Floors, OST_Roofs, OST_Walls, OST_StructuralFoundation, OST_BuildingPad }
    public enum BuiltInParameterGroup { PG_GENERAL }
    // Same order as the factors of UnitUtils
    public enum DisplayUnitType { DUT_DECIMAL_FEET, DUT_DECIMAL_INCHES, DUT_METERS, DUT_DECIMETERS, DUT_CENTIMETERS, DUT_MILLIMETERS }
    public enum MaterialFunctionAssignment { None, Structure, Substrate, Insulation, Finish1, Finish2, Membrane, StructuralDeck }
    public enum OpeningWrappingCondition { None, Exterior, Interior, ExteriorAndInterior }
    public enum EndCapCondition { None, Exterior, Interior }

    public class ElementId
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);
        public ElementId(int id) { IntegerValue = id; }
        public int IntegerValue { get; }
    }

    public class ElementSet { }

    public class Category
    {
        internal Category(BuiltInCategory builtIn) { BuiltIn = builtIn; }
        internal BuiltInCategory BuiltIn { get; }
    }

    public class Categories
    {
        readonly Dictionary<BuiltInCategory, Category> categories = new Dictionary<BuiltInCategory, Category>();
        public Category get_Item(BuiltInCategory builtIn)
        {
            if (!categories.ContainsKey(builtIn)) categories[builtIn] = new Category(builtIn);
            return categories[builtIn];
        }
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public class Document
    {
        readonly Dictionary<int, Element> elements = new Dictionary<int, Element>();
        internal Transaction OpenTransaction;

        public Document() { ParameterBindings = new BindingMap(this); }
        public Settings Settings { get; } = new Settings();
        public BindingMap ParameterBindings { get; }
        internal IEnumerable<Element> Elements => elements.Values;

        public Element GetElement(ElementId id)
        {
            elements.TryGetValue(id.IntegerValue, out Element element);
            return element;
        }

        // Host side: puts an element (of a category, where it has one) into the model
        public ElementId Add(Element element, BuiltInCategory? category = null)
        {
            element.Document = this;
            element.Id = new ElementId(elements.Count + 1);
            if (category != null) element.Category = Settings.Categories.get_Item(category.Value);
            elements.Add(element.Id.IntegerValue, element);
            return element.Id;
        }

        // Every change goes through the open transaction, which keeps how to undo it
        internal void Change(Action undo)
        {
            if (OpenTransaction == null) throw new InvalidOperationException("Attempt to modify the model outside of transaction.");
            OpenTransaction.Undo.Push(undo);
        }
    }

    public class Transaction : IDisposable
    {
        readonly Document document;
        internal readonly Stack<Action> Undo = new Stack<Action>();

        /// <summary>
        /// The name is ignored here, while Revit shows it in the Undo list; Start, Commit and
        /// RollBack also return nothing here, where Revit's return a TransactionStatus.
        /// </summary>
        public Transaction(Document document, string name) { this.document = document; }

        public void Start()
        {
            if (document.OpenTransaction != null) throw new InvalidOperationException("A transaction is already open.");
            document.OpenTransaction = this;
        }

        public void Commit()
        {
            Undo.Clear();
            document.OpenTransaction = null;
        }

        public void RollBack()
        {
            while (Undo.Count > 0) Undo.Pop()();
            document.OpenTransaction = null;
        }

        public void Dispose()
        {
            if (document.OpenTransaction == this) RollBack();
        }
    }

    public class Element
    {
        readonly Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();

        public Element(string name) { Name = name; }
        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; }
        public string Name { get; }
        public Category Category { get; internal set; }
        public virtual ElementId GetTypeId() => ElementId.InvalidElementId;

        // A parameter exists on an element type whose category is bound to its definition
        public Parameter LookupParameter(string name)
        {
            // Only shared parameters bound to the category of an element type are found here;
            // Revit's LookupParameter also finds built-in and family parameters by name, and
            // instance parameters on placed elements.
            Definition definition = this is ElementType ? Document.ParameterBindings.Bound(name, Category) : null;
            if (definition == null) return null;
            if (!parameters.ContainsKey(name)) parameters[name] = new Parameter(Document, definition.DataType == "YESNO");
            return parameters[name];
        }
    }

    public class Material : Element
    {
        public Material(string name) : base(name) { }
    }

    public class ElementType : Element
    {
        public ElementType(string familyName, string name) : base(name) { FamilyName = familyName; }
        public string FamilyName { get; }
    }

    public class HostObjAttributes : ElementType
    {
        readonly CompoundStructure structure;
        public HostObjAttributes(string familyName, string name, CompoundStructure structure) : base(familyName, name) { this.structure = structure; }
        public CompoundStructure GetCompoundStructure() => structure;
    }

    public class WallType : HostObjAttributes { public WallType(string familyName, string name, CompoundStructure structure) : base(familyName, name, structure) { } }
    public class FloorType : HostObjAttributes { public FloorType(string familyName, string name, CompoundStructure structure) : base(familyName, name, structure) { } }
    public class RoofType : HostObjAttributes { public RoofType(string familyName, string name, CompoundStructure structure) : base(familyName, name, structure) { } }
    public class CeilingType : HostObjAttributes { public CeilingType(string familyName, string name, CompoundStructure structure) : base(familyName, name, structure) { } }
    public class BuildingPadType : HostObjAttributes { public BuildingPadType(string familyName, string name, CompoundStructure structure) : base(familyName, name, structure) { } }

    // An instance placed in the model, of the element type given
    public class HostObject : Element
    {
        readonly ElementId typeId;
        public HostObject(ElementId typeId) : base("") { this.typeId = typeId; }
        public override ElementId GetTypeId() => typeId;
    }

    public class Wall : HostObject { public Wall(ElementId typeId) : base(typeId) { } }
    public class Floor : HostObject { public Floor(ElementId typeId) : base(typeId) { } }
    public class RoofBase : HostObject { public RoofBase(ElementId typeId) : base(typeId) { } }
    public class Ceiling : HostObject { public Ceiling(ElementId typeId) : base(typeId) { } }

    public class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width;
            Function = function;
            MaterialId = materialId;
        }
        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
    }

    public class CompoundStructure
    {
        readonly List<CompoundStructureLayer> layers;

        public CompoundStructure(IEnumerable<CompoundStructureLayer> layers) { this.layers = layers.ToList(); }

        // Host side: the core runs from FirstCoreLayer to LastCoreLayer; WrappingLayers take part in wrapping
        public int FirstCoreLayer { get; set; } = -1;
        public int LastCoreLayer { get; set; } = -1;
        public HashSet<int> WrappingLayers { get; } = new HashSet<int>();

        public int LayerCount => layers.Count;
        public int VariableLayerIndex { get; set; } = -1;
        public int StructuralMaterialIndex { get; set; } = -1;
        public OpeningWrappingCondition OpeningWrapping { get; set; }
        public EndCapCondition EndCap { get; set; }

        public IList<CompoundStructureLayer> GetLayers() => layers.ToList();
        public double GetWidth() => layers.Sum(l => l.Width);
        public bool IsCoreLayer(int index) => index >= FirstCoreLayer && index <= LastCoreLayer;
        public MaterialFunctionAssignment GetLayerFunction(int index) => layers[index].Function;
        public bool ParticipatesInWrapping(int index) => WrappingLayers.Contains(index);
    }

    public static class UnitUtils
    {
        // How many of each display unit make one foot, Revit's internal unit
        static readonly double[] perFoot = { 1, 12, 0.3048, 3.048, 30.48, 304.8 };

        public static double ConvertFromInternalUnits(double value, DisplayUnitType unit) => value * perFoot[(int)unit];
    }

    public abstract class ElementFilter
    {
        internal abstract bool Passes(Element element);
    }

    public class ElementCategoryFilter : ElementFilter
    {
        readonly BuiltInCategory category;
        public ElementCategoryFilter(BuiltInCategory category) { this.category = category; }
        internal override bool Passes(Element element) => element.Category?.BuiltIn == category;
    }

    public class FilteredElementCollector : IEnumerable<Element>
    {
        IEnumerable<Element> elements;

        /// <summary>
        /// Enumerating a collector with no filter applied works here, unlike Revit, which throws
        /// until at least one filter such as OfClass or WhereElementIsElementType has been set.
        /// </summary>
        public FilteredElementCollector(Document document) { elements = document.Elements; }

        FilteredElementCollector Where(Func<Element, bool> passes)
        {
            elements = elements.Where(passes);
            return this;
        }

        public FilteredElementCollector WherePasses(ElementFilter filter) => Where(filter.Passes);
        public FilteredElementCollector WhereElementIsElementType() => Where(e => e is ElementType);
        public FilteredElementCollector OfClass(Type type) => Where(type.IsInstanceOfType);
        public IList<Element> ToElements() => elements.ToList();
        public IEnumerator<Element> GetEnumerator() => elements.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    #region Shared parameters
    public class Definition
    {
        internal Definition(string name, string dataType)
        {
            Name = name;
            DataType = dataType;
        }
        public string Name { get; }
        internal string DataType { get; }
    }

    public class ExternalDefinition : Definition
    {
        internal ExternalDefinition(string name, string dataType) : base(name, dataType) { }
    }

    public class Definitions
    {
        internal readonly List<Definition> All = new List<Definition>();
        public Definition get_Item(string name) => All.FirstOrDefault(d => d.Name == name);
    }

    public class DefinitionGroup
    {
        internal DefinitionGroup(string name) { Name = name; }
        public string Name { get; }
        public Definitions Definitions { get; } = new Definitions();
    }

    public class DefinitionFile
    {
        internal DefinitionFile(IEnumerable<DefinitionGroup> groups) { Groups = groups.ToList(); }
        public IList<DefinitionGroup> Groups { get; }
    }

    public class CategorySet
    {
        internal readonly HashSet<Category> Categories = new HashSet<Category>();
        public bool Insert(Category category) => Categories.Add(category);
    }

    public abstract class Binding { }

    public class TypeBinding : Binding
    {
        internal TypeBinding(CategorySet categories) { Categories = categories; }
        internal CategorySet Categories { get; }
    }

    public class BindingMap
    {
        readonly Document document;
        readonly Dictionary<string, KeyValuePair<Definition, TypeBinding>> bindings = new Dictionary<string, KeyValuePair<Definition, TypeBinding>>();

        internal BindingMap(Document document) { this.document = document; }

        // False where a definition of that name is bound already
        public bool Insert(Definition definition, Binding binding, BuiltInParameterGroup group)
        {
            // The parameter group argument is ignored here; in Revit it decides the group under
            // which the bound parameter is listed in the element's properties.
            if (bindings.ContainsKey(definition.Name)) return false;
            document.Change(() => bindings.Remove(definition.Name));
            bindings.Add(definition.Name, new KeyValuePair<Definition, TypeBinding>(definition, (TypeBinding)binding));
            return true;
        }

        internal Definition Bound(string name, Category category) =>
            bindings.TryGetValue(name, out var bound) && bound.Value.Categories.Categories.Contains(category) ? bound.Key : null;
    }

    public class Parameter
    {
        readonly Document document;
        readonly bool yesNo;
        object value;

        internal Parameter(Document document, bool yesNo)
        {
            this.document = document;
            this.yesNo = yesNo;
            if (yesNo) value = 0;
        }

        public int AsInteger() => value as int? ?? 0;
        public string AsString() => value as string;
        public bool Set(string text) => !yesNo && Store(text);
        public bool Set(int number) => yesNo && Store(number);

        bool Store(object newValue)
        {
            object old = value;
            document.Change(() => value = old);
            value = newValue;
            return true;
        }
    }
    #endregion
}

namespace Autodesk.Revit.DB.Architecture
{
    public class BuildingPad : HostObject { public BuildingPad(ElementId typeId) : base(typeId) { } }
}
