using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;

namespace Dravora
{
    public class eSlabs
    {
        public string Family_Name { get; set; }
        public List<eSlabType> Types { get; set; }
        public List<Floor> AllInstances { get; set; } // Will hold all foundation slab instances from all types in actual revit document

        private List<FloorType> _foundationSlabTypes = new List<FloorType>();
        public eSlabs(Document RevitDocument, string FamilyName)
        {
            // Create empty list to store foundation slab types
            Types = new List<eSlabType>();

            // Create empty list to store all instances of all foundation slabs
            AllInstances = new List<Floor>();

            /// Set current "Structural Foundation - Slab" category's family name
            Family_Name = FamilyName;

            /// Find all instances of Structural Foundation category, that have type with FamilyName == Family_Name and are element types and sorts them by Type_Name
            FilteredElementCollector collector = new FilteredElementCollector(RevitDocument);
            ElementCategoryFilter foundationCategoryFilter = new ElementCategoryFilter(BuiltInCategory.OST_StructuralFoundation);
            _foundationSlabTypes = collector.WherePasses(foundationCategoryFilter).WhereElementIsElementType().OfClass(typeof(FloorType)).Cast<FloorType>().Where(x => x.FamilyName == Family_Name).OrderBy(o => o.Name).ToList();

            // Start loop for every foundation slab type in FilteredElementCollector
            foreach (FloorType type in _foundationSlabTypes)
            {
                // Create new eFoundationSlab type
                eSlabType New_eSlabType = new eSlabType(RevitDocument, type);
                // Add eFoundationSlabType into list Types
                Types.Add(New_eSlabType);
                // Add instances of type into list AllInstances
                AllInstances.AddRange(New_eSlabType.InstancesOfType);
            }
        }

        public class eSlabType : eLayeredType
        {
            // Foundation Slab Type
            public FloorType Type { get; set; }
            public List<Floor> InstancesOfType { get; set; }
            public eSlabType(Document RevitDocument, FloorType Revit_Foundation_Slab_Type)
            {
                // Create list for instances of type
                InstancesOfType = new List<Floor>();

                // Assign type to eSlabType
                Type = Revit_Foundation_Slab_Type;
                // Get Family name from Type
                Family_Name = Revit_Foundation_Slab_Type.FamilyName;
                // Get Type Name from type
                Type_Name = Revit_Foundation_Slab_Type.Name;

                // Get Compound structure layers
                MaterialLayers = Type.GetCompoundStructure();
                // Get list of materials in layers and thickances
                GetLayers(RevitDocument);

                /// Get GroupName
                GroupName = "Structural Foundations";

                // Get TypeId
                id = Type.Id;

                /// Determine number of instances of this type
                FilteredElementCollector collector = new FilteredElementCollector(RevitDocument);
                ICollection<Element> collection = collector.OfClass(typeof(Floor)).ToElements();

                // Iterate over the collection and collect instances of this type
                foreach (Element element in collection)
                {
                    Floor eltype = element as Floor;
                    ElementId eltypeId = element.GetTypeId();
                    FloorType eltypeType = RevitDocument.GetElement(eltypeId) as FloorType;
                    if (eltypeType != null && eltypeType.FamilyName == Family_Name && eltypeType.Name == Type.Name && eltype != null)
                    {
                        InstancesOfType.Add(eltype);
                    }
                }

                NumberOfInstances = InstancesOfType.Count;
            }
        }
    }
}
