using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Dravora
{
    public class eFloors
    {
        public List<eFloorType> Types { get; set; }
        public List<Floor> AllInstances { get; set; } // Will hold all floor instances from all types in actual revit document

        public eFloors(Document RevitDocument)
        {
            /// Find all floor types of Floors category, of any family, sorted by Type_Name
            FilteredElementCollector collector = new FilteredElementCollector(RevitDocument);
            Types = collector.WherePasses(new ElementCategoryFilter(BuiltInCategory.OST_Floors)).WhereElementIsElementType().OfClass(typeof(FloorType)).Cast<FloorType>()
                .OrderBy(o => o.Name).Select(type => new eFloorType(RevitDocument, type)).ToList();

            // Instances of all types
            AllInstances = Types.SelectMany(type => type.InstancesOfType).ToList();
        }

        public class eFloorType : eLayeredType
        {
            // Floor
            public FloorType Type { get; set; }
            public List<Floor> InstancesOfType { get; set; }
            public eFloorType(Document RevitDocument, FloorType Revit_Floor_Type)
            {
                Type = Revit_Floor_Type;
                InstancesOfType = GetTypeAndInstances<Floor, FloorType>(RevitDocument, Revit_Floor_Type, "Floors");
            }
        }
    }
}
