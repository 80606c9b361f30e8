namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
   using System;
   using System.Diagnostics;
   using System.IO;
   using System.Collections.Generic;
   using System.Linq;
   using System.Threading;
   using System.Windows;
   using System.Windows.Threading;

   using Microsoft.Windows.Design.Features;
   using Microsoft.Windows.Design.Model;
   using Microsoft.Windows.Design.Services;
   using Sybase.EvmeLin.UIServices.Interfaces;
   using Sybase.EvmeLin.DesignerServices;
   using Sybase.DataWindow.Wpf;
   using Sybase.DataWindow.Shared;
   using System.Security.Permissions;

   /// <summary>
   /// Load the DataWindow in the DWDataWindowControl.  Keep DataWindow in synch
   /// with Datawindows in the Library as they are changed.
   /// </summary>
   internal class DWLoaderFeatureConnector : FeatureConnector<DiagnosticsMenuProvider>
   {
      private Dispatcher dispatcher;
      private ModelService modelService;
      uint docCookie = 0;

      private FileSystemWatcher[] watchers = null;

      /// <summary>
      /// Register the FeatureConnector that loads the DataWindow in the DWDataWindowControl.  Keep DataWindow in synch
      /// with Datawindows in the Library as they are changed.
      /// </summary>
      /// <param name="manager">The Microsoft.Windows.Design.Features.FeatureManager</param>
      public DWLoaderFeatureConnector(FeatureManager manager)
         : base(manager)
      {
         // We need the ModelService as soon as it's available
         Context.Services.Subscribe<ModelService>(OnModelAvailable);
      }

      private void OnModelAvailable(ModelService ms)
      {
         modelService = ms;

         Dispatcher.CurrentDispatcher.BeginInvoke(
                                    DispatcherPriority.Background,
                                    new System.Threading.SendOrPostCallback(
                                       delegate(object e)
                                       {
                                          Initialize();
                                       }
                                     ),
                                     null);

      }

      private void Initialize()
      {
         pbLoadDataWindows.CreateClient();

         // The dispatcher we need to run under.  Note that modelService.ModelChanged will be called
         // on the wrong thread so we need to get back around to the right one
         this.dispatcher = Dispatcher.CurrentDispatcher;
         // Assume the Document Uid doesn't change, we rely on
         // it frequently.
         ModelProperty uidProperty = modelService.Root.Properties.Find("Uid");
         if (null == uidProperty)
         {
            return;
         }

         object p = uidProperty.Value.GetCurrentValue();
         string pv = p as string;
         if (String.IsNullOrEmpty(pv))
         {
            return;
         }

         // Save the Document cookie, this doesn't change
         docCookie = uint.Parse(pv);

         // We want to load the datawindows every time the model is
         // reloaded.
         if (modelService.Root.View != null)
         {
            LoadDataWindows(modelService, this);
         }
         // We haven't hit something Visual Studio needs to load the model
         // yet.  We'll have to let the Dispatcher load the DataWindows for us
         // when it sees fit.
         else
         {
            this.CallLoadDataWindows();
         }

         // Keep an eye on the changes coming into and out of the model.
         modelService.ModelChanged += OnModelChanged;
      }

      private void InitDataWindowChangeEvents()
      {
         IPBDesignerTarget target;
         EventWaitHandle startServerSignal;
         EventWaitHandle serverDoneSignal;
         string[] dirs;

         if (watchers != null)
         {
            return;
         }
         pbDesignerTarget.CreateClient();
         target = new pbDesignerTarget();

         startServerSignal = target.StartServerSignal;
         serverDoneSignal = target.ServerDoneSignal;

         startServerSignal.Set();
         serverDoneSignal.WaitOne();
         // Wait for server to get targets
         dirs = target.GetLibraryDirectories();
         watchers = null;
         if (dirs != null)
         {
            watchers = new FileSystemWatcher[dirs.Length];
            for( int i=0; i < dirs.Length; i++)
            {
               watchers[i] = new FileSystemWatcher(dirs[i], "*.srd");
               watchers[i].NotifyFilter = (NotifyFilters.LastWrite | NotifyFilters.FileName);
               watchers[i].Changed += new FileSystemEventHandler(OnChanged);
               watchers[i].Created += new FileSystemEventHandler(OnChanged);
               watchers[i].Deleted += new FileSystemEventHandler(OnChanged);
               watchers[i].Renamed += new RenamedEventHandler(OnRenamed);
               watchers[i].EnableRaisingEvents = true;
            }
         }
      }

      private void CallLoadDataWindows()
      {
         dispatcher.BeginInvoke(
                        DispatcherPriority.Normal,
                        new System.Threading.SendOrPostCallback(
                           delegate(object e)
                           {
                              LoadDataWindows(modelService, this);
                           }
                         ),
                         null);
      }

      // Define an OnChanged method that will be called when a file is modified,
      // created, or deleted.
      private void OnChanged(object source, FileSystemEventArgs e)
      {
         string msg = "File: " +  e.FullPath + " " + e.ChangeType;
         System.Diagnostics.Trace.WriteLine(msg);
         CallLoadDataWindows();
      }

      // Define a RenamedEventHandler method for the FileSystemWatcher.Renamed event.
      // Called to handle a file renamed event.
      private void OnRenamed(object source, RenamedEventArgs e)
      {
         string msg = string.Format("File: {0} renamed to {1}", e.OldFullPath, e.FullPath);
         System.Diagnostics.Trace.WriteLine(msg);
         CallLoadDataWindows();
      }

      /// <summary>
      /// Load the datawindow in the DWDataWindowControl.
      /// </summary>
      /// <param name="ms"></param>
      /// <param name="DWLoader"></param>
      private static void LoadDataWindows(ModelService ms, DWLoaderFeatureConnector DWLoader)
      {

         IEnumerable<ModelItem> items = ms.Find(ms.Root, typeof(DWDataWindowControl));
         // Load a DataWindow if there's a DataWindowObject property set,
         // and it's a DataWindow
         if (items != null && items.Count() > 0)
         {
            IPBLoadDataWindows service;
            EventWaitHandle signal;

            service = new pbLoadDataWindows();
            signal = service.ServerDoneSignal;
            foreach (ModelItem subItem in items)
            {
               if (null != subItem.View)
               {
                  DWDataWindowControl DWControl = (DWDataWindowControl)subItem.View.PlatformObject;
                  if (DWControl != null)
                  {
                     LoadDataWindow(service, signal, DWControl, false, DWLoader);
                  }
               }
            }
         }
      }

      private static void LoadDataWindow( IPBLoadDataWindows service, EventWaitHandle signal,
                                          DWDataWindowControl DWControl, bool showMessage, DWLoaderFeatureConnector DWLoader)
      {
         string obj;
         string path;
         string error;
         bool fOK;

         obj = DWControl.DataWindowObject;
         if (!String.IsNullOrEmpty(obj))
         {
            // Now that we have a name we know we are running in
            // a window that will unload the server when it's done
            if (DWLoader.watchers == null)
            {
               DWLoader.dispatcher.BeginInvoke(DispatcherPriority.Background,
                            new System.Threading.SendOrPostCallback(
                               delegate( object e)
                               {
                                  DWLoader.InitDataWindowChangeEvents();
                               }
                             ),
                             null);
            }
            service.SetDataObjectValue(DWLoader.docCookie, obj);
            signal.WaitOne();
            path = service.GetDataObjectPath();
            error = null;
            fOK = false;
            try
            {
               if (String.IsNullOrEmpty(path) || path.EndsWith(".srd"))
               {
                  fOK = DWControl.Load(path, ref error); 
               }
               else
               {
                  fOK = !(null == DWControl.Create(path, ref error));
               }
               if (fOK && string.IsNullOrEmpty(error))
               {
                  // Fill in fake rows so we don't see the empty message
                  DWControl.InsertRow(0, DWDataBufferType.Primary); 
                  DWControl.InsertRow(0, DWDataBufferType.Primary); 
               }
            }
            catch (System.Exception e)
            {
               error = e.Message;
            }
            if( !String.IsNullOrEmpty(error))
            {
               if( showMessage)
               {
                  MessageBox.Show(error);
               }
            }
         }
      }

      #region event handling

      [SecurityPermissionAttribute(SecurityAction.Demand)]
      private void OnModelChanged(object sender, ModelChangedEventArgs args)
      {
         DWDataWindowControl DWControl = null;
         IPBLoadDataWindows service;
         EventWaitHandle signal;
         service = new pbLoadDataWindows();
         signal = service.ServerDoneSignal;
         List<ModelItem> addedItems = new List<ModelItem>(args.ItemsAdded);
         try
         {
            foreach (ModelProperty property in args.PropertiesChanged)
            {
               if (property.Parent.ItemType == typeof(DataWindow) &&
                   property.Name == "DataObject")
               {
                  string value = property.ComputedValue as string;
                  DWControl = (property.Parent.View != null) ? (DWDataWindowControl)(property.Parent.View.PlatformObject) : null;
                  if (DWControl != null)
                  {
                     LoadDataWindow(service, signal, DWControl, true, this);
                  }
               }
               else if (property.Name.Equals("Children") && addedItems.Count == 0)
               {
                  // Check if it's a property change, vs a graphical adornment change.
                  // We could have done this by comparing the ModelProperty.ItemType.Type = typeof( DataWindow ),
                  // but this way is less fragile.  Check if the model item has a DataObject
                  // property with something in it.
                  foreach (ModelItem modelItem in property.Collection)
                  {
                     if (modelItem.IsItemOfType(typeof(DataWindow)) &&
                         (modelItem.Properties["DataObject"].ComputedValue as string) != null &&
                         !String.IsNullOrEmpty(modelItem.Properties["DataObject"].ComputedValue as string))
                     {
                        DWControl = (modelItem.View != null) ? (DWDataWindowControl)(modelItem.View.PlatformObject) : null;
                        if (DWControl != null)
                        {
                           LoadDataWindow(service, signal, DWControl, false, this);
                        }
                     }
                  }
               }
            }
         }
         catch (KeyNotFoundException )
         {
            // we can get this exception when a Tab is deleted from the designer
         }

         foreach (ModelItem item in args.ItemsAdded)
         {
            if ((null != item.View) &&
               (item.View.PlatformObject != null) &&
               (item.View.PlatformObject is DWDataWindowControl))
            {
               DWControl = (DWDataWindowControl)(item.View.PlatformObject);
               if (DWControl != null)
               {
                  LoadDataWindow(service, signal, DWControl, false, this);
               }
            }
         }

      }
      #endregion
   }
}
