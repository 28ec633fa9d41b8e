using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace Dravora
{
    public class ePads
    {
        public List<ePadType> Types { get; set; }
        public List<BuildingPad> AllInstances { get; set; } // Will hold all pad instances from all types in actual revit document

        public ePads(Document RevitDocument)
        {
            /// Find all pad types of Pads category, of any family, sorted by Type_Name
            FilteredElementCollector collector = new FilteredElementCollector(RevitDocument);
            Types = collector.WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_BuildingPad)).WhereElementIsElementType().OfClass(typeof(BuildingPadType)).Cast<BuildingPadType>()
                .OrderBy(o => o.Name).Select(type => new ePadType(RevitDocument, type)).ToList();

            // Instances of all types
            AllInstances = Types.SelectMany(type => type.InstancesOfType).ToList();
        }

        public class ePadType : eLayeredType
        {
            // Pad
            public BuildingPadType Type { get; set; }
            public List<BuildingPad> InstancesOfType { get; set; }
            public ePadType(Document RevitDocument, BuildingPadType Revit_Pad_Type)
            {
                Type = Revit_Pad_Type;
                InstancesOfType = GetTypeAndInstances<BuildingPad, BuildingPadType>(RevitDocument, Revit_Pad_Type, "Site > Pads");
            }
        }
    }
}
