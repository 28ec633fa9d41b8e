/*
 * Adds a ribbon panel with a single push button when Revit starts, and does nothing at shutdown.
 * OnStartup creates the panel, installs an assembly resolver, then builds the button, pointing it
 * at a command class in this same assembly. It attaches two icons converted from embedded bitmaps,
 * a tooltip, a long description and a help address.
 */
using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using System.IO;
using System.Windows.Media.Imaging;
using System.Reflection;

namespace Dravora
{
    public class LayerManagerApplicationButtons : IExternalApplication
    {
        /// <summary>
        /// Converts a GDI bitmap into a WPF image by encoding it as PNG into a memory stream and
        /// decoding it back.
        /// </summary>
        BitmapImage ToBitmapImage(System.Drawing.Bitmap bitmap)
        {
            using (var memory = new MemoryStream())
            {
                bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                // Rewinds the stream after Save; otherwise the decoder would start reading at the
                // end and find no data.
                memory.Position = 0;

                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = memory;
                // OnLoad decodes everything during EndInit, so the image stays valid after the
                // using block disposes the stream.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                // Freezing makes the image read-only, so it can be used from threads other than
                // the one that created it.
                bitmapImage.Freeze();

                return bitmapImage;
            }
        }

        public Autodesk.Revit.UI.Result OnShutdown(UIControlledApplication application)
        {
            return Autodesk.Revit.UI.Result.Succeeded;
        }

        public Autodesk.Revit.UI.Result OnStartup(UIControlledApplication application)
        {
            RibbonPanel ribbonPanel = application.CreateRibbonPanel("Dravora");
            // This path serves both for locating the extra dll beside this assembly and as the
            // assembly Revit loads the command from.
            string thisAssemblyPath = Assembly.GetExecutingAssembly().Location;

            // The button images are read through System.Resources.Extensions, asked for as version 4.0.0.0: hand it the one beside this dll
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => new AssemblyName(args.Name).Name == "System.Resources.Extensions"
                ? Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(thisAssemblyPath), "System.Resources.Extensions.dll")) : null;

            // The last argument is the full class name Revit creates from thisAssemblyPath when
            // the button is clicked.
            PushButtonData buttonData = new PushButtonData("RunLayersCommandButton",
                   "Layers Manager",
                   thisAssemblyPath,
                   "Dravora.TorveTix");

            buttonData.LargeImage = ToBitmapImage(Dravora.Properties.Resources.TorveTix32x32);

            buttonData.Image = ToBitmapImage(Dravora.Properties.Resources.TorveTix16x16);

            buttonData.ToolTip = "Review material layers of all layered structures types. Record layer structure information into parameters.";

            buttonData.LongDescription = "Review all layered structures types and it's material layers with thicknesses in tree form. " + System.Environment.NewLine +
                "Click on 'Fill Parameters' button to fill shared parameters with material layers names and thicknesses. " + System.Environment.NewLine +
                "Data in shared parameters can be used in tags or schedules. " + System.Environment.NewLine +
                "Supported layered structures categories are: Ceilings, Floors, Site-Pads, Roofs, Structural Foundations and Walls. " + System.Environment.NewLine +
                "Parameters must be Mulitline type (or URL type in Revit 2015) and have names as follows: " + System.Environment.NewLine +
                "EN Layers" + System.Environment.NewLine + "EN Widths" + System.Environment.NewLine + "EN Layers and Widths";

            // A Url help type opens the given address when help is requested for the button.
            ContextualHelp contextHelp = new ContextualHelp(ContextualHelpType.Url, "https://www.layershelp.example/revit-add-in-create-list-of-floor-wall-roof-or-ceiling-layers/");
            buttonData.SetContextualHelp(contextHelp);

            ribbonPanel.AddItem(buttonData);

            return Autodesk.Revit.UI.Result.Succeeded;
        }
    }
}
