using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;

namespace Dravora
{
    public class eLayeredType
    {
        public string Family_Name { get; set; }
        public string Type_Name { get; set; }
        public string GroupName { get; set; } // Key of the family node in the tree
        public ElementId id { get; set; }
        public int NumberOfInstances { get; set; }
        public CompoundStructure MaterialLayers { get; set; }
        public List<eMaterialLayer> MaterialLayer { get; set; } // One item per layer of MaterialLayers, in the same order
        public double Thickness { get; set; }

        public class eMaterialLayer
        {
            public double Width { get; set; } // In internal units
            public string MaterialName { get; set; }
            public bool HasMaterial { get; set; }
            public bool IsStructuralMaterial { get; set; }
        }

        public void GetLayers(Document RevitDocument)
        {
            MaterialLayer = new List<eMaterialLayer>();
            IList<CompoundStructureLayer> layers = MaterialLayers.GetLayers();

            for (int i = 0; i < layers.Count; i++)
            {
                // Layer with no material shows as "<By Category>"
                Material material = RevitDocument.GetElement(layers[i].MaterialId) as Material;
                MaterialLayer.Add(new eMaterialLayer
                {
                    Width = layers[i].Width,
                    MaterialName = material != null ? material.Name : "<By Category>",
                    HasMaterial = material != null,
                    IsStructuralMaterial = i == MaterialLayers.StructuralMaterialIndex
                });
            }

            // Total width of the compound structure
            Thickness = MaterialLayers.GetWidth();
        }

        /// Fills the type's names, layers and group, and returns its instances: elements of class TInstance whose type has this family and type name
        protected List<TInstance> GetTypeAndInstances<TInstance, TType>(Document RevitDocument, TType Revit_Type, string groupName)
            where TInstance : Element where TType : HostObjAttributes
        {
            Family_Name = Revit_Type.FamilyName;
            Type_Name = Revit_Type.Name;
            MaterialLayers = Revit_Type.GetCompoundStructure();
            GetLayers(RevitDocument);
            GroupName = groupName;
            id = Revit_Type.Id;

            List<TInstance> instances = new FilteredElementCollector(RevitDocument).OfClass(typeof(TInstance)).Cast<TInstance>()
                .Where(x => RevitDocument.GetElement(x.GetTypeId()) is TType t && t.FamilyName == Family_Name && t.Name == Type_Name).ToList();
            NumberOfInstances = instances.Count;
            return instances;
        }
    }
}
