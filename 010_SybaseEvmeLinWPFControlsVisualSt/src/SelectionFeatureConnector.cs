/*
 * Hooks a WPF designer surface so that selection, Tab navigation and the edit and z-order commands
 * pass through this connector before the designer's own handling. Once ModelService is published,
 * a deferred Initialize subscribes to Selection and Tool changes, reads the document cookie from
 * the root's Uid and asks an IPBLoadUserObject dispatcher whether the document is a descendant. A
 * selection change is reported as "; "-joined names and type names to a track-selection client, or
 * is first redirected to an enclosing UserObject or tab; CheckCommands then re-installs command
 * bindings on the current tool and view. Cut and Copy walk the selected model trees, fill static
 * lists on CreationFeatureConnector, call the tracking client and re-run the designer command with
 * this connector's task removed. Most work is queued with Dispatcher.BeginInvoke at Background
 * priority, and each dispatcher query is issued, awaited on ServerDoneSignal, then read with
 * GetObjectInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Threading;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Policy;
using Microsoft.Windows.Design.Scenarios;
using Microsoft.Windows.Design.Services;
using Sybase.EvmeLin.UIServices.Interfaces;
using pbDesignerServices = Sybase.EvmeLin.DesignerServices;
using MenuCommands = Microsoft.Windows.Design.Interaction.MenuCommands;
using System.Windows.Controls;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
	/// <summary>
	/// Serves as the IOriginalNameService it publishes in Initialize; all fields but
	/// bIgnoreSelectChanged are per instance, and the command fields and edit task stay null until
	/// CheckCommands fills them.
	/// </summary>
	internal class SelectionFeatureConnector : FeatureConnector<DiagnosticsMenuProvider>, IOriginalNameService
	{
		/// <summary>
		/// Joins names and types in the lists sent out; passed to Trim as a char array it strips
		/// any run of ';' and ' ' characters at either end, not just one separator.
		/// </summary>
		public const string SEPARATOR = "; ";

		/// <summary>
		/// Static, so shared by every connector: SelectSVO sets it before changing the selection,
		/// and the next OnSelectionChanged in any instance clears it and returns without
		/// processing.
		/// </summary>
		private static volatile bool bIgnoreSelectChanged;

		/// <summary>
		/// Parsed from the root's Uid in Initialize and sent with each selection report; stays 0
		/// when the Uid is missing or empty.
		/// </summary>
		private uint docCookie;
		private string strSelect;
		/// <summary>
		/// Holds at most one name, because SetOriginalName replaces the entry; OnSelectionChanged
		/// keeps it set to the primary selection's name.
		/// </summary>
		private Queue<string> queOriginalName;
		/// <summary>
		/// Cleared after the first selection whose primary item has a View, so PostFirstSelect runs
		/// once per connector.
		/// </summary>
		private bool bFirstSelect;
		/// <summary>
		/// Answer from the IsDescendant query in Initialize; together with isSVO it decides which
		/// command handlers CheckCommands installs.
		/// </summary>
		private bool isDescendant;
		/// <summary>
		/// True when the root is a parentless UserObject without a set PBWidth; then selecting the
		/// root is redirected to its content.
		/// </summary>
		private bool isSVO;
		/// <summary>
		/// Task inserted at index 0 of selectionTool.Tasks carrying the Delete, Cut, Copy and Paste
		/// bindings; handlers pull it out while re-executing a command against the view, so the
		/// command reaches the designer's own binding rather than this one, then put it back at
		/// index 0.
		/// </summary>
		private Microsoft.Windows.Design.Interaction.Task editTask;
		private Microsoft.Windows.Design.Interaction.Tool selectionTool;
		/// <summary>
		/// Maps an ancestor name to the boolean returned by IsAncestorObject, so repeated
		/// CanExecute checks skip the blocking query; OnCanExecuteVIEditCommand replaces the whole
		/// table, OnCanExecuteVIOrderCommand only adds to it.
		/// </summary>
		private Hashtable hashLastSelect;
		/// <summary>
		/// Set when a single-item cut or copy turned off ShowList on a drop-down; it stays set
		/// until the next cut or copy so that both the copy and a later paste can turn ShowList
		/// back on.
		/// </summary>
		private bool bResetShowList;
		/// <summary>
		/// The command found at view.CommandBindings[3] when CheckCommands first runs; a binding
		/// for it routed to this connector is inserted in front of the original.
		/// </summary>
		private ICommand cmdViewCode;
		/// <summary>
		/// The four commands found at indexes 5 to 8 once the view-code binding is inserted;
		/// InvokeCiderOrderHandler relies on their replacements sitting at indexes 4 to 7.
		/// </summary>
		private ICommand cmdBringForward;
		private ICommand cmdBringToFront;
		private ICommand cmdSendToBack;
		private ICommand cmdSendBackward;

		public SelectionFeatureConnector(FeatureManager manager)
			: base(manager)
		{
			docCookie = 0;
			strSelect = String.Empty;
			queOriginalName = new Queue<string>();
			bFirstSelect = true;
			isDescendant = false;
			isSVO = false;
			editTask = null;
			selectionTool = null;
			hashLastSelect = new Hashtable();
			bResetShowList = false;
			cmdViewCode = null;
			cmdBringForward = null;
			cmdBringToFront = null;
			cmdSendToBack = null;
			cmdSendBackward = null;
			// All setup waits for ModelService; nothing below runs until the service is published.
			this.Context.Services.Subscribe<ModelService>(OnModelAvailable);
		}

		private void OnModelAvailable(ModelService ms)
		{
			// Initialize is queued at Background priority instead of running inside the
			// subscription callback, so it runs only after the dispatcher has cleared
			// higher-priority work.
			Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				delegate(object e)
				{
					Initialize(ms);
				}), null);
		}

		private void Initialize(ModelService ms)
		{
			// Runs before the subscriptions below, so the client exists before OnSelectionChanged
			// first creates a pbTrackSelection.
			pbDesignerServices.pbTrackSelection.CreateClient();

			this.Context.Items.Subscribe<Microsoft.Windows.Design.Interaction.Selection>(OnSelectionChanged);
			this.Context.Items.Subscribe<Microsoft.Windows.Design.Interaction.Tool>(OnToolChanged);

			// Published before the Uid checks, so the service is available even when the method
			// returns early below.
			this.Context.Services.Publish<IOriginalNameService>(this);

			// Without a Uid string the method stops here: docCookie stays 0 and isSVO and
			// isDescendant stay false, so CheckCommands installs the normal handlers. uint.Parse
			// below throws on a Uid that is not a decimal number.
			ModelProperty uidProperty = ms.Root.Properties.Find("Uid");
			if (null == uidProperty) return;

			object objectDocCookie = uidProperty.Value.GetCurrentValue();
			string strDocCookie = objectDocCookie as string;
			if (string.IsNullOrEmpty(strDocCookie)) return;

			docCookie = uint.Parse(strDocCookie);


			// Exact type match on the root; when it holds, the selection is moved to the root's
			// content in a deferred call, and later selections of the root are redirected the same
			// way by OnSelectionChanged.
			if (typeof(UserObject) == ms.Root.ItemType && null == ms.Root.Parent && !ms.Root.Properties["PBWidth"].IsSet)
			{
				isSVO = true;
				Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
					new SendOrPostCallback(
					delegate(object e)
					{
						SelectSVO(ms.Root);
					}), null);
			}

			// Query order matters: the request is sent, the UI thread blocks on ServerDoneSignal
			// until the other side signals, and only then does GetObjectInfo return the answer.
			pbDesignerServices.pbLoadUserObject.CreateClient();
			IPBLoadUserObject dispatcher = new pbDesignerServices.pbLoadUserObject();

			String strAScendant = null;
			String strLibrary = null;
			bool bRemote = false;

			EventWaitHandle signal = dispatcher.ServerDoneSignal;
			dispatcher.IsDescendant();
			signal.WaitOne();

			// Only the first out value is kept, in isDescendant; the ascendant name, library and
			// remote flag are discarded.
			dispatcher.GetObjectInfo(ref isDescendant, ref strAScendant, ref strLibrary, ref bRemote);
		}
		
		
		
		/// <summary>
		/// For every selected item, climbs from the item to the root; the first named ancestor that
		/// is not a Panel or ListBoxItem, possibly the item itself, supplies the name and type
		/// reported for it. Example: a named button in a Grid inside UserObject uo_1 is recorded
		/// under the button's name, but its ascendSelection entry becomes uo_1 and the method
		/// returns to select uo_1 instead of reporting.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand)]
		private void OnSelectionChanged(Microsoft.Windows.Design.Interaction.Selection sel)
		{
			string strType = String.Empty;
			strSelect = String.Empty;
			bool bLookForLoadUO = false;

			var ascendSelection = new List<ModelItem>();
		
			// One-shot flag from SelectSVO: the selection it made is neither processed nor
			// reported.
			if (bIgnoreSelectChanged)
			{
				bIgnoreSelectChanged = false;
				return;
			}

			foreach (ModelItem item in sel.SelectedObjects)
			{
				// In isSVO mode, selecting the root UserObject itself is turned into selecting its
				// content; anything gathered for earlier items in this pass is dropped.
				if (null != item && isSVO && typeof(UserObject) == item.ItemType && null == item.Parent)
				{
					Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
					new SendOrPostCallback(
					delegate(object e)
					{
						SelectSVO(item);
					}), null);
					return;
				}

				// The item is added now and replaced below by any enclosing UserObject or nested
				// tab; because each match replaces the last entry, the outermost match wins.
				ascendSelection.Add(item);

				ModelItem main = null;
				ModelItem ancestor = item;
				
				while (null != ancestor)
				{
					// Panels, ListBoxItems and unnamed items are passed over, both for naming and
					// for the UserObject and tab checks.
					if (!typeof(Panel).IsAssignableFrom(ancestor.ItemType) && !typeof(ListBoxItem).IsAssignableFrom(ancestor.ItemType) && !String.IsNullOrEmpty(ancestor.Name))
					{
						if (null == main)
						{
							main = ancestor;
							strSelect = strSelect + main.Name + SEPARATOR;
							strType = strType + main.ItemType.Name + SEPARATOR;
						}

						// Exact type match, so subclasses of UserObject are not redirected.
						if (typeof(UserObject) == ancestor.ItemType)
						{
							if (ancestor != item)
							{
								ascendSelection.RemoveAt(ascendSelection.Count - 1);
								ascendSelection.Add(ancestor);
								bLookForLoadUO = true;
							}
						}
						else if (typeof(TabPage) == ancestor.ItemType || typeof(Tab) == ancestor.ItemType)
						{
							// Only an enclosing tab, not the selected tab itself, triggers the
							// blocking IsNestedObject query with the tab and item names.
							if (ancestor != item)
							{
								IPBLoadUserObject dispatcher = new pbDesignerServices.pbLoadUserObject();

								bool bIsNestedUO = false;
								String strAScendant = null;
								String strLibrary = null;
								bool bRemote = false;

								EventWaitHandle signal = dispatcher.ServerDoneSignal;
								dispatcher.IsNestedObject(ancestor.Name, item.Name);
								signal.WaitOne();
								dispatcher.GetObjectInfo(ref bIsNestedUO, ref strAScendant, ref strLibrary, ref bRemote);

								// When the item is not nested in the tab, climbing stops, so
								// nothing above the tab can redirect the selection; the name
								// already recorded is kept.
								if (!bIsNestedUO) break; // have to quit while loop to update strings if memberfunction.

								// Depth test: a TabPage needs a great-grandparent and a Tab a
								// grandparent, so tabs close to the root are left alone.
								if ((typeof(TabPage) == ancestor.ItemType && ancestor.Parent.Parent.Parent != null) || (typeof(Tab) == ancestor.ItemType && ancestor.Parent.Parent != null))
								{
									ascendSelection.RemoveAt(ascendSelection.Count - 1);
									ascendSelection.Add(ancestor);
									bLookForLoadUO = true;
								}
							}
						}
					}

					ancestor = ancestor.Parent;
				}

				// An item with no qualifying ancestor is reported as "*" with the root's type
				// name.
				if (null == main)
				{
					strSelect = strSelect + "*; ";
					strType = strType + item.Root.ItemType.Name + SEPARATOR;
				}
			}

			// Setting the redirected selection raises another selection change, and that later
			// pass is the one that reports and updates commands.
			if (bLookForLoadUO)
			{
				Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				delegate(object e)
				{
					SelectNestedUO(ascendSelection);
				}), null);
                return;
			}

			// Example: "b1; *; " becomes "b1; *".
			strSelect = strSelect.Trim(SEPARATOR.ToCharArray());
			strType = strType.Trim(SEPARATOR.ToCharArray());

			// Every item adds a name or "*", so this is empty only when nothing is selected.
			if (String.Empty != strSelect)
			{
				IPBTrackSelection dispatcher = new pbDesignerServices.pbTrackSelection();
				dispatcher.SetSelection(strSelect, strType, docCookie);
			}
			
			if(sel.PrimarySelection != null)
				SetOriginalName(sel.PrimarySelection.Name);

			// Deferred so the Tab-order selection and task setup run after this change is
			// finished.
			if (bFirstSelect && sel.PrimarySelection != null && null != sel.PrimarySelection.View)
			{
				bFirstSelect = false;
				Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				delegate(object e)
				{
					PostFirstSelect(sel.PrimarySelection);
				}), null);
			}

			// CheckCommands re-adds editTask and the view bindings when the tool or view has lost
			// them.
			Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				delegate(object e)
				{
					CheckCommands();
				}), null);
		}

		[SecurityPermissionAttribute(SecurityAction.Demand)]
		private void OnToolChanged(Microsoft.Windows.Design.Interaction.Tool tool)
		{
			// A new tool has none of this connector's tasks; CheckCommands builds a fresh editTask
			// for it.
			Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				delegate(object e)
				{
					CheckCommands();
				}), null);
		}

		/// <summary>
		/// Selects the element with the smallest positive TabOrder, then adds Tab and Shift+Tab
		/// bindings to a SelectionTool. Example: TabOrder values 0, 20 and 10 select the element
		/// with 10; 0 is never picked, and the selection is left as is when no element has a
		/// positive TabOrder.
		/// </summary>
		private void PostFirstSelect(ModelItem item)
		{
			#region Find first TabOrder In Window
			ModelService ms = this.Context.Services.GetService<ModelService>();
			if (null == ms) return;

			Int16 nCurTabOrder = Int16.MaxValue;
			ModelItem nextTabControl = null;

			// Walks every FrameworkElement item in the model; items whose CLR type has no TabOrder
			// property are skipped, and the cast assumes TabOrder holds an Int16.
			foreach (ModelItem tabControl in ms.Find(null, typeof(System.Windows.FrameworkElement)))
			{
				System.Reflection.PropertyInfo piTabOrder = tabControl.ItemType.GetProperty("TabOrder");
				if (null != piTabOrder)
				{
					Int16 nTabOrder = (Int16)tabControl.Properties["TabOrder"].ComputedValue;
					if ((nTabOrder > 0) && (nTabOrder < nCurTabOrder))
					{
						nCurTabOrder = nTabOrder;
						nextTabControl = tabControl;
					}
				}
			}

			if (null != nextTabControl) { this.Context.Items.SetValue(new Microsoft.Windows.Design.Interaction.Selection(nextTabControl)); }
			#endregion

			Microsoft.Windows.Design.Interaction.Tool tool = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Tool>();
			if (null != tool)
			{
				if (typeof(SelectionTool).IsAssignableFrom(tool.GetType()))
				{
					Microsoft.Windows.Design.Interaction.Task selectNextTask = new Microsoft.Windows.Design.Interaction.Task();

					selectNextTask.CommandBindings.Add(new CommandBinding(Microsoft.Windows.Design.Interaction.SelectionCommands.SelectNext, OnSelectNext));
					selectNextTask.CommandBindings.Add(new CommandBinding(Microsoft.Windows.Design.Interaction.SelectionCommands.SelectPrevious,OnSelectPrevious));
					selectNextTask.InputBindings.Add(new InputBinding(Microsoft.Windows.Design.Interaction.SelectionCommands.SelectNext,new KeyGesture(Key.Tab)));
					selectNextTask.InputBindings.Add(new InputBinding(Microsoft.Windows.Design.Interaction.SelectionCommands.SelectPrevious,new KeyGesture(Key.Tab, ModifierKeys.Shift)));
					// Placed first in the tool's task list; added once only, because this method
					// runs once, so a later tool gets no Tab bindings from here.
					tool.Tasks.Insert(0, selectNextTask);
				}
			}
		}

		/// <summary>
		/// Moves to the element with the smallest TabOrder above the current one, wrapping to the
		/// smallest positive TabOrder. Example: current 20 with others 10, 30 and 40 gives 30;
		/// current 40 with others 10 and 30 gives 10. A current item without TabOrder starts from
		/// 0.
		/// </summary>
		private void OnSelectNext(object sender, ExecutedRoutedEventArgs e)
		{
			Microsoft.Windows.Design.Interaction.Selection sel = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
			if (null != sel.PrimarySelection)
			{
				ModelItem item = sel.PrimarySelection;
				ModelService ms = this.Context.Services.GetService<ModelService>();

				Int16 nStartTabOrder = 0;
				System.Reflection.PropertyInfo pi = item.ItemType.GetProperty("TabOrder");
				if (null != pi) 
				{
					nStartTabOrder = (Int16)item.Properties["TabOrder"].ComputedValue;
				}

				// Best candidate above the start so far, despite its name; the min pair tracks the
				// wrap-around target.
				Int16 nPrevTabOrder = Int16.MaxValue;
				ModelItem nextTabControl = null;

				Int16 nMinTabOrder = Int16.MaxValue;
				ModelItem minTabControl = null;

				foreach (ModelItem tabControl in ms.Find(null, typeof(System.Windows.FrameworkElement)))
				{
					#region Find first
					if (tabControl != item)
					{
						pi = tabControl.ItemType.GetProperty("TabOrder");
						if (null != pi)
						{
							Int16 nTabOrder = (Int16)tabControl.Properties["TabOrder"].ComputedValue;
							if ((nTabOrder > nStartTabOrder) && (nTabOrder < nPrevTabOrder))
							{
								nPrevTabOrder = nTabOrder;
								nextTabControl = tabControl;
							}
							else if ((nTabOrder > 0) && (nTabOrder < nMinTabOrder))
							{
								nMinTabOrder = nTabOrder;
								minTabControl = tabControl;
							}
						}
					}
					#endregion
				}

				if (null == nextTabControl)
				{
					if (null != minTabControl)
					{
						nextTabControl = minTabControl;
					}
				}

				if (null != nextTabControl) { this.Context.Items.SetValue(new Microsoft.Windows.Design.Interaction.Selection(nextTabControl)); }
			}
		}

		/// <summary>
		/// Mirror of OnSelectNext: the largest TabOrder below the current one, wrapping to the
		/// largest overall. Example: current 20 with others 10 and 30 gives 10; current 10 with
		/// others 20 and 30 gives 30. Only positive values qualify, and a current item without
		/// TabOrder starts from Int16.MaxValue.
		/// </summary>
		private void OnSelectPrevious(object sender, ExecutedRoutedEventArgs e)
		{
			Microsoft.Windows.Design.Interaction.Selection sel = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
			if (null != sel.PrimarySelection)
			{
				ModelItem item = sel.PrimarySelection;
				ModelService ms = this.Context.Services.GetService<ModelService>();

				Int16 nStartTabOrder = Int16.MaxValue;
				System.Reflection.PropertyInfo pi = item.ItemType.GetProperty("TabOrder");
				if (null != pi)
				{
					nStartTabOrder = (Int16)item.Properties["TabOrder"].ComputedValue;
				}

				Int16 nPrevTabOrder = 0;
				ModelItem nextTabControl = null;

				Int16 nMaxTabOrder = 0;
				ModelItem maxTabControl = null;

				foreach (ModelItem tabControl in ms.Find(null, typeof(System.Windows.FrameworkElement)))
				{
					#region Find first
					if (tabControl != item)
					{
						pi = tabControl.ItemType.GetProperty("TabOrder");
						if (null != pi)
						{
							Int16 nTabOrder = (Int16)tabControl.Properties["TabOrder"].ComputedValue;
							if ((nTabOrder < nStartTabOrder) && (nTabOrder > nPrevTabOrder))
							{
								nPrevTabOrder = nTabOrder;
								nextTabControl = tabControl;
							}
							else if (nTabOrder > nMaxTabOrder)
							{
								nMaxTabOrder = nTabOrder;
								maxTabControl = tabControl;
							}
						}
					}
					#endregion
				}

				if (null == nextTabControl)
				{
					if (null != maxTabControl)
					{
						nextTabControl = maxTabControl;
					}
				}

				if (null != nextTabControl) { this.Context.Items.SetValue(new Microsoft.Windows.Design.Interaction.Selection(nextTabControl)); }
			}
		}


		/// <summary>
		/// Selects the root's content rather than the root; the flag is raised first so
		/// OnSelectionChanged skips the change this causes.
		/// </summary>
		private void SelectSVO(ModelItem root)
		{
			ModelProperty mProperty = root.Content;
			ModelItem mItem = mProperty.Value;
			bIgnoreSelectChanged = true;
			if (null != mItem)
				this.Context.Items.SetValue(new Microsoft.Windows.Design.Interaction.Selection(mItem));
		}

		/// <summary>
		/// Applies the list built by OnSelectionChanged, in which redirected items are replaced by
		/// their UserObject or tab ancestors.
		/// </summary>
		private void SelectNestedUO(IEnumerable<ModelItem> ascendSelection)
		{
			this.Context.Items.SetValue(new Microsoft.Windows.Design.Interaction.Selection(ascendSelection));
		}

		/// <summary>
		/// Edit-command handler used when isDescendant or isSVO holds; the event args are captured
		/// and handled on a later Background pass.
		/// </summary>
		private void OnVIEditCommand(object sender, ExecutedRoutedEventArgs e)
		{
			Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				   delegate(object ev)
				   {
					   InvokeCiderEditHandler(e);
				   }), null);
		}

		/// <summary>
		/// Delete re-executes the command against the view with editTask removed, so this
		/// connector's binding does not take it again; Cut, Copy and Paste go to the same workers
		/// as the normal handlers, and other commands do nothing.
		/// </summary>
		private void InvokeCiderEditHandler(ExecutedRoutedEventArgs e)
		{
			if (e.Command.Equals(ApplicationCommands.Delete))
			{
				Microsoft.Windows.Design.Interaction.Selection selection = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
				selectionTool.Tasks.Remove(editTask);

				Microsoft.Windows.Design.Interaction.DesignerView view = Microsoft.Windows.Design.Interaction.DesignerView.FromContext(this.Context);
				((RoutedCommand)e.Command).Execute(selection, view);

				selectionTool.Tasks.Insert(0, editTask);
			}
			else if (e.Command.Equals(ApplicationCommands.Cut) || e.Command.Equals(ApplicationCommands.Copy))
			{
				InvokeCutCopyHandler(e);
			}
			else if (e.Command.Equals(ApplicationCommands.Paste))
			{
				InvokePasteHandler(e);
			}
		}

		/// <summary>
		/// True only when the clipboard holds data under the "CF_XAML_PRESENTATION_V2" format name;
		/// false when there is no data object.
		/// </summary>
		private bool CanExecuteCiderPaste()
		{
			bool result = false;
			IDataObject dataObject = Clipboard.GetDataObject();
			if (null != dataObject)
			{
				result = dataObject
					.GetDataPresent("CF_XAML_PRESENTATION_V2");
			}
			return result;
		}

		/// <summary>
		/// An item that is the root or a direct child of it decides at once: Cut and Delete off,
		/// Copy off only for the child, Paste by clipboard content, anything else on. Otherwise
		/// each item maps to an ancestor whose descendant status comes from the cache or a blocking
		/// IsAncestorObject query, stopping at the first descendant; a descendant disables every
		/// command.
		/// </summary>
		private void OnCanExecuteVIEditCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			Microsoft.Windows.Design.Interaction.Selection sel = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
			if (null != sel)
			{
				// Local result, separate from the field of the same name set in Initialize.
				bool isDescendant = false;

				Hashtable hash = new Hashtable();

				foreach (ModelItem item in sel.SelectedObjects)
				{
					if (null == item) continue;

					if (null == item.Parent || null == item.Parent.Parent)
					{
						if (ApplicationCommands.Cut == e.Command || ApplicationCommands.Delete == e.Command)
						{
							e.CanExecute = false;
						}
						else if (ApplicationCommands.Copy == e.Command && null != item.Parent)
						{
							e.CanExecute = false;
						}
						else if (ApplicationCommands.Paste == e.Command)
						{
							e.CanExecute = CanExecuteCiderPaste();
						}
						else
						{
							e.CanExecute = true;
						}
						e.Handled = true;
						return;
					}

					ModelItem itemAncestor = null;
					ModelItem itemAncestorUserObject = null;

					// Only Panels are mapped upward: to the nearest named non-Panel ancestor,
					// replaced by the outermost named UserObject above it if any. Example: a Grid
					// inside GroupBox gb_1 inside UserObject uo_1 maps to uo_1. Other items map to
					// themselves.
					if (typeof(Panel).IsAssignableFrom(item.ItemType))
					{
						for (ModelItem parent = item.Parent; null != parent; parent = parent.Parent)
						{
							if (null == itemAncestor && !typeof(Panel).IsAssignableFrom(parent.ItemType) && !String.IsNullOrEmpty(parent.Name))
							{
								itemAncestor = parent;
							}
							if (typeof(UserObject) == parent.ItemType && !String.IsNullOrEmpty(parent.Name))
							{
								itemAncestorUserObject = parent;
							}
						}
					}

					if (null != itemAncestorUserObject)
					{
						itemAncestor = itemAncestorUserObject;
					}
					else if (null == itemAncestor)
					{
						itemAncestor = item;
					}


					// Unnamed items cannot be looked up and count as not descendant.
					if (!String.IsNullOrEmpty(itemAncestor.Name))
					{
						if (hashLastSelect.ContainsKey(itemAncestor.Name))
						{
							isDescendant = (bool)hashLastSelect[itemAncestor.Name];
						}
						else
						{
							IPBLoadUserObject dispatcher = new pbDesignerServices.pbLoadUserObject();

							String strAScendant = null;
							String strLibrary = null;
							bool bRemote = false;

							EventWaitHandle signal = dispatcher.ServerDoneSignal;
							dispatcher.IsAncestorObject(itemAncestor.Name);
							signal.WaitOne();
							dispatcher.GetObjectInfo(ref isDescendant, ref strAScendant, ref strLibrary, ref bRemote);
						}
						// Cached in the new table, which keeps only the names seen in this call.
						hash[itemAncestor.Name] = isDescendant;
						// One descendant decides the result, so the remaining items are not
						// checked.
						if (isDescendant) break;
					}
				}

				hashLastSelect = hash;

				if (ApplicationCommands.Delete == e.Command)
				{
					InplaceItem inplaceItem = this.Context.Items.GetValue<InplaceItem>();
					// Delete is also off while the InplaceItem context item reports Enabled.
					e.CanExecute = !isDescendant && !inplaceItem.Enabled;
				}
				else if (ApplicationCommands.Paste == e.Command && !isDescendant)
				{
					e.CanExecute = CanExecuteCiderPaste();
				}
				else
				{
					// Covers Cut, Copy, and Paste on a descendant, which ends up disabled.
					e.CanExecute = !isDescendant;
				}
				e.Handled = true;
			}
			else
			{
				e.CanExecute = false;
				e.Handled = true;
			}
		}

		/// <summary>
		/// View code is always available.
		/// </summary>
		private void OnCanExecuteViewCodeCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
			e.Handled = true;
		}

		private void OnViewCodeCommand(object sender, ExecutedRoutedEventArgs e)
		{
			SelectionFeatureConnector.ShowDefaultEvent(this.Context);
		}
		
		/// <summary>
		/// Runs the z-order command on a later Background pass.
		/// </summary>
		private void OnVIOrderCommand(object sender, ExecutedRoutedEventArgs e)
		{
			Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				   delegate(object ev)
				   {
					   InvokeCiderOrderHandler(e);
				   }), null);
		}

		/// <summary>
		/// Removes the four replacement bindings CheckCommands put at indexes 4 to 7, each
		/// RemoveAt(4) shifting the next into place, so executing the command reaches the original
		/// bindings; then reinserts them at the same indexes. Example: a view with 8 bindings grows
		/// to 13 after CheckCommands: new view code at 3, order replacements at 4 to 7, the
		/// originals from 8 on.
		/// </summary>
		private void InvokeCiderOrderHandler(ExecutedRoutedEventArgs e)
		{
			Microsoft.Windows.Design.Interaction.Selection sel = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
			Microsoft.Windows.Design.Interaction.DesignerView view = Microsoft.Windows.Design.Interaction.DesignerView.FromContext(this.Context);

			view.CommandBindings.RemoveAt(4);
			view.CommandBindings.RemoveAt(4);
			view.CommandBindings.RemoveAt(4);
			view.CommandBindings.RemoveAt(4);

			((RoutedCommand)e.Command).Execute(sel, view);

			view.CommandBindings.Insert(4, new CommandBinding(cmdBringForward, OnVIOrderCommand, OnCanExecuteVIOrderCommand));
			view.CommandBindings.Insert(5, new CommandBinding(cmdBringToFront, OnVIOrderCommand, OnCanExecuteVIOrderCommand));
			view.CommandBindings.Insert(6, new CommandBinding(cmdSendToBack, OnVIOrderCommand, OnCanExecuteVIOrderCommand));
			view.CommandBindings.Insert(7, new CommandBinding(cmdSendBackward, OnVIOrderCommand, OnCanExecuteVIOrderCommand));
		}

		/// <summary>
		/// Enabled only for a single selected item that is not a direct child of the root and whose
		/// mapped ancestor is not a descendant; the root itself passes the child test. Mapping and
		/// caching match OnCanExecuteVIEditCommand, except results are added to hashLastSelect
		/// instead of replacing it.
		/// </summary>
		private void OnCanExecuteVIOrderCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			Microsoft.Windows.Design.Interaction.Selection sel = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
			if (null != sel)
			{
				ModelItem item = sel.PrimarySelection;
				if (null != item && 1 == sel.SelectionCount)
				{
					if (null != item.Parent && null == item.Parent.Parent)
					{
						e.CanExecute = false;
						e.Handled = true;
						return;
					}

					ModelItem itemAncestor = null;
					ModelItem itemAncestorUserObject = null;
					if (typeof(Panel).IsAssignableFrom(item.ItemType))
					{
						for (ModelItem parent = item.Parent; null != parent; parent = parent.Parent)
						{
							if (null == itemAncestor && !typeof(Panel).IsAssignableFrom(parent.ItemType) && !String.IsNullOrEmpty(parent.Name))
							{
								itemAncestor = parent;
							}
							if (typeof(UserObject) == parent.ItemType && !String.IsNullOrEmpty(parent.Name))
							{
								itemAncestorUserObject = parent;
							}
						}
					}

					if (null != itemAncestorUserObject)
					{
						itemAncestor = itemAncestorUserObject;
					}
					else if (null == itemAncestor)
					{
						itemAncestor = item;
					}

					bool isDescendant = false;

					if (!String.IsNullOrEmpty(itemAncestor.Name))
					{
						if (hashLastSelect.ContainsKey(itemAncestor.Name))
						{
							isDescendant = (bool)hashLastSelect[itemAncestor.Name];
						}
						else
						{
							IPBLoadUserObject dispatcher = new pbDesignerServices.pbLoadUserObject();

							String strAScendant = null;
							String strLibrary = null;
							bool bRemote = false;

							EventWaitHandle signal = dispatcher.ServerDoneSignal;
							dispatcher.IsAncestorObject(itemAncestor.Name);
							signal.WaitOne();
							dispatcher.GetObjectInfo(ref isDescendant, ref strAScendant, ref strLibrary, ref bRemote);
						}
						hashLastSelect[itemAncestor.Name] = isDescendant;
					}

					e.CanExecute = !isDescendant;
					e.Handled = true;
				}
				else
				{
					e.CanExecute = false;
					e.Handled = true;
				}
			}
			else
			{
				e.CanExecute = false;
				e.Handled = true;
			}
		}

		/// <summary>
		/// Used outside descendant mode: disabled if any selected item is the root, otherwise
		/// disabled while the InplaceItem context item is Enabled. A missing selection falls
		/// through to the InplaceItem check.
		/// </summary>
		private void OnCanExecuteDeleteCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			Microsoft.Windows.Design.Interaction.Selection sel = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
			if (null != sel)
			{
				foreach (ModelItem item in sel.SelectedObjects)
				{
					if (null == item) continue;

					if (null == item.Parent)
					{
						e.CanExecute = false;
						e.Handled = true;
						return;
					}
				}
			}

			InplaceItem inplaceItem = this.Context.Items.GetValue<InplaceItem>();
			e.CanExecute = !inplaceItem.Enabled;
			e.Handled = true;
		}

		/// <summary>
		/// Cut and Copy are always enabled in this mode, even for the root.
		/// </summary>
		private void OnCanExecuteCutCopyCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
			e.Handled = true;
		}

		/// <summary>
		/// Paste depends only on the clipboard format.
		/// </summary>
		private void OnCanExecutePasteCommand(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = CanExecuteCiderPaste();
			e.Handled = true;
		}

		/// <summary>
		/// Deletes on a later Background pass.
		/// </summary>
		private void OnDeleteCommand(object sender, ExecutedRoutedEventArgs e)
		{
			Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				   delegate(object ev)
				   {
					   InvokeDeleteHandler(e);
				   }), null);
		}

		/// <summary>
		/// Takes editTask out while the Delete runs, so its binding cannot take this Delete again,
		/// then restores it at index 0.
		/// </summary>
		private void InvokeDeleteHandler(ExecutedRoutedEventArgs e)
		{
			Microsoft.Windows.Design.Interaction.Selection selection = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();

			selectionTool.Tasks.Remove(editTask);

			Microsoft.Windows.Design.Interaction.DesignerView view = Microsoft.Windows.Design.Interaction.DesignerView.FromContext(this.Context);
			((RoutedCommand)e.Command).Execute(selection, view);

			selectionTool.Tasks.Insert(0, editTask);
		}

		/// <summary>
		/// Cut and Copy run on a later Background pass.
		/// </summary>
		private void OnCutCopyCommand(object sender, ExecutedRoutedEventArgs e)
		{
			Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				   delegate(object ev)
				   {
					   InvokeCutCopyHandler(e);
				   }), null);
		}

		/// <summary>
		/// Records what is being cut or copied in the static lists of CreationFeatureConnector,
		/// hands names and lists to the pbTrackCreation client, then runs the designer's own
		/// command. The lists are cleared first, so they describe only this operation; nothing
		/// happens without a primary selection.
		/// </summary>
		private void InvokeCutCopyHandler(ExecutedRoutedEventArgs e)
		{
			Microsoft.Windows.Design.Interaction.Selection selection = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
			
			if (null != selection)
			{
				ModelItem item = selection.PrimarySelection;
				if (null != item)
				{
					bResetShowList = false;

					IPBLoadUserObject dispatcher = new pbDesignerServices.pbLoadUserObject();
					EventWaitHandle signal = dispatcher.ServerDoneSignal;
					CreationFeatureConnector.CopiedControlType.Clear();
					CreationFeatureConnector.CopiedControlParentage.Clear();
					CreationFeatureConnector.CopiedControlChildIndex.Clear();
					CreationFeatureConnector.CopiedChildCount.Clear();
					string strCopied = String.Empty;
					string strAncestor = String.Empty;

					// With several items, a selected item is skipped when one of its ancestors is
					// also selected or it appeared earlier in the list, so each subtree is copied
					// once. Example: a GroupBox and a button inside it copies only the GroupBox,
					// whose walk covers the button.
					if (selection.SelectionCount > 1)
					{
						List<ModelItem> lstItem = new List<ModelItem>(selection.SelectedObjects);
						int outercount = -1;
						foreach (ModelItem outeritem in selection.SelectedObjects)
						{
							outercount++;
							bool bSkip = false;
							int count = -1;
							foreach (ModelItem innerItem in lstItem)
							{
								count++;

								// Same object at an earlier position is a duplicate; comparing an
								// item with itself at its own position matches neither branch.
								if (outeritem == innerItem && outercount > count)
								{
									bSkip = true;
									break;
								}
								else if (outeritem != innerItem)
								{
									for (ModelItem itemParent = outeritem.Parent ; null != itemParent ; itemParent = itemParent.Parent)
									{
										// The assignment leaves bSkip true only when innerItem is
										// an ancestor of outeritem.
										if (bSkip = (itemParent == innerItem)) break;
									}
									
									if (bSkip) break;
								}
							}

							if (!bSkip)
							{
								CopyObjects(outeritem, outeritem, ref strCopied, ref strAncestor, dispatcher, signal, false);
							}
						}
					}
					else
					{
						CopyObjects(item, item, ref strCopied, ref strAncestor, dispatcher, signal, false);
						
						// Checked after CopyObjects, so ShowList is turned off before the designer
						// copy below and restored after it; bResetShowList keeps the fact for a
						// later paste.
						if (typeof(DropDownListBox) == item.ItemType || typeof(DropDownPictureListBox) == item.ItemType)
						{
							if ((bool)item.Properties["ShowList"].Value.GetCurrentValue())
							{
								item.Properties["ShowList"].SetValue(false);
								bResetShowList = true;
							}
						}
					}

					// Example: "g; b2; b1; " ends as "g; b2; b1".
					strCopied = strCopied.Trim(SEPARATOR.ToCharArray());
					strAncestor = strAncestor.Trim(SEPARATOR.ToCharArray());
					CreationFeatureConnector.CopiedControlName = strCopied;
					CreationFeatureConnector.CopiedAncestorName = strAncestor;
					// Called once the type, parentage and child-index lists are complete.
					CreationFeatureConnector.RebaseChildIndex(CreationFeatureConnector.CopiedControlType,
						CreationFeatureConnector.CopiedControlParentage, CreationFeatureConnector.CopiedControlChildIndex);

					// The cookie comes from the copied item's root; without a usable Uid, ShowList
					// is restored and CopiedControlName cleared before returning.
					ModelProperty uidProperty = item.Root.Properties.Find("Uid");

					if (null == uidProperty)
					{
						if (bResetShowList)
							item.Properties["ShowList"].SetValue(true);
						CreationFeatureConnector.CopiedControlName = string.Empty;
						return;
					}

					object objectDocCookie = uidProperty.Value.GetCurrentValue();
					string strDocCookie = objectDocCookie as string;
					if (string.IsNullOrEmpty(strDocCookie))
					{
						if (bResetShowList)
							item.Properties["ShowList"].SetValue(true);
						CreationFeatureConnector.CopiedControlName = string.Empty;
						return;
					}

					CreationFeatureConnector.CopiedFromDocCookie = uint.Parse(strDocCookie);

					Microsoft.Windows.Design.Interaction.DesignerView view = Microsoft.Windows.Design.Interaction.DesignerView.FromContext(this.Context);

					if (null != view)
					{
						IPBTrackCreation copy = new pbDesignerServices.pbTrackCreation();
						if (ApplicationCommands.Copy == e.Command)
						{
							copy.CopyControl(CreationFeatureConnector.CopiedControlName, CreationFeatureConnector.CopiedFromDocCookie);
						}
						else if (ApplicationCommands.Cut == e.Command)
						{
							// bCutting is set here and passed to SetCopyData; this method never
							// clears it.
							CreationFeatureConnector.bCutting = true;
							copy.CutControl(CreationFeatureConnector.CopiedControlName, CreationFeatureConnector.CopiedFromDocCookie);
						}

						// Sent for Copy and Cut alike, after the matching CopyControl or
						// CutControl call.
						copy.SetCopyData(
							CreationFeatureConnector.CopiedControlName,
							CreationFeatureConnector.CopiedAncestorName,
							CreationFeatureConnector.CutXamlAncestorName,
							CreationFeatureConnector.CopiedControlType,
							CreationFeatureConnector.CopiedControlParentage,
							CreationFeatureConnector.CopiedControlChildIndex,
							CreationFeatureConnector.CopiedChildCount,
							CreationFeatureConnector.CopiedFromDocCookie,
							CreationFeatureConnector.bCutting
							);

						// editTask is taken out while the designer command runs and put back at
						// index 0.
						selectionTool.Tasks.Remove(editTask);
						((RoutedCommand)e.Command).Execute(selection, view);
						selectionTool.Tasks.Insert(0, editTask);
					}

					// Restores the drop-down's ShowList after the designer has copied it; the
					// early returns above do the same.
					if (bResetShowList)
						item.Properties["ShowList"].SetValue(true);

				}
			}
		}

		/// <summary>
		/// Recursive worker for one item and its subtree. Each visited item inserts its type,
		/// parentage, collection index and descendant count at index 0 of the static lists after
		/// its children have inserted theirs, so it lands ahead of them. bAppend puts the name and
		/// type after (collection children) or before (top-level and single-content children) the
		/// strings gathered so far. Example: named Grid g with content-free named children b1 and
		/// b2, none a user object, yields "g; b2; b1; ".
		/// </summary>
		private void CopyObjects(
			ModelItem rootItem, ModelItem item, 
			ref string strCopied, ref string strAncestor, 
			IPBLoadUserObject dispatcher, EventWaitHandle signal,
			bool bAppend)
		{
			if (null == item) return;

			int descCount = 0;
			if (!String.IsNullOrEmpty(item.Name))
			{
				if(bAppend)
					strCopied = strCopied + item.Name + SEPARATOR;

				// Each named item costs one blocking IsUserObject round trip.
				dispatcher.IsUserObject(item.Name);
				
				signal.WaitOne();

				bool isUO = false;
				string strAScendant = null;
				string strLibrary = null;
				bool bRemote = false;

				dispatcher.GetObjectInfo(ref isUO, ref strAScendant, ref strLibrary, ref bRemote);

				// A user object is recorded by the ascendant name from GetObjectInfo, and its
				// contents are counted but not copied one by one.
				if (isUO)
				{
					if (bAppend)
						strAncestor = strAncestor + strAScendant + SEPARATOR;
					else
						strAncestor = strAScendant + SEPARATOR + strAncestor;

					CountDescendants(item, ref descCount);
				}
				else
				{
					// Other items are recorded by type name, with TabPage recorded as
					// "UserObject".
					String strType = item.ItemType.Name;
					if (item.ItemType.Equals(typeof(TabPage))) 
						strType = "UserObject";

					if (bAppend)
						strAncestor = strAncestor + strType + SEPARATOR;

					CopyChildren(rootItem, item, ref strCopied, ref strAncestor, dispatcher, signal, bAppend);

					if (!bAppend)
						strAncestor = strType + SEPARATOR + strAncestor;
				}

				if (!bAppend)
					strCopied = item.Name + SEPARATOR + strCopied;
			}
			else
			{
				CopyChildren(rootItem, item, ref strCopied, ref strAncestor, dispatcher, signal, bAppend);
			}

			Type copiedType = item.ItemType;
			// Items whose parent's type is named WinFormHost are recorded as
			// System.Windows.Forms.Control.
			if (null != item.Parent && String.Equals(item.Parent.ItemType.Name, "WinFormHost"))
			{
				copiedType = typeof(System.Windows.Forms.Control);
			}
			CreationFeatureConnector.CopiedControlType.Insert(0, copiedType);

			// Parent type names from the item up to rootItem. Example: a button in a Grid in
			// GroupBox rootItem gives "Grid; GroupBox; "; rootItem itself gets an empty string.
			string strParentage = String.Empty;
			if (item != rootItem)
			{
				for (ModelItem itemAncestor = item ; itemAncestor != rootItem && null != itemAncestor ; itemAncestor = itemAncestor.Parent )
					strParentage = strParentage + itemAncestor.Parent.ItemType.Name + SEPARATOR;
			}
			CreationFeatureConnector.CopiedControlParentage.Insert(0, strParentage);

			// Position in the parent's collection content, or 0 when the parent's content is a
			// single value or there is no parent.
			int nChildIndex = 0;
			if (null != item.Parent && item.Parent.Content.IsCollection)
			{
				nChildIndex = item.Parent.Content.Collection.IndexOf(item);
			}
			CreationFeatureConnector.CopiedControlChildIndex.Insert(0, nChildIndex);

			CreationFeatureConnector.CopiedChildCount.Insert(0, descCount);
		}

		/// <summary>
		/// Does nothing unless the item's Content is set. Each collection child is copied into
		/// fresh strings with bAppend true and then merged before or after the caller's strings; a
		/// single content value is copied with bAppend false.
		/// </summary>
		private void CopyChildren(ModelItem rootItem, ModelItem item,
			ref string strCopied, ref string strAncestor, 
			IPBLoadUserObject dispatcher, EventWaitHandle signal, bool bAppend)
		{
			if (null != item.Content && item.Content.IsSet)
			{
				if (item.Content.IsCollection)
				{
					foreach (ModelItem subItem in item.Content.Collection)
					{
						string strSubCopied = String.Empty;
						string strSubAncestor = String.Empty;
						CopyObjects(rootItem, subItem, ref strSubCopied, ref strSubAncestor, dispatcher, signal, true);

						if (!String.IsNullOrEmpty(strSubCopied))
						{
                            if (bAppend)
								strCopied = strCopied + strSubCopied;
							else
								strCopied = strSubCopied + strCopied;
						}

						if (!String.IsNullOrEmpty(strSubAncestor))
						{
							if (bAppend)
								strAncestor = strAncestor + strSubAncestor;
							else
								strAncestor = strSubAncestor + strAncestor;
						}
					}
				}
				else
				{
					string strChildCopied = String.Empty;
					string strChildAncestor = String.Empty;
					CopyObjects(rootItem, item.Content.Value, ref strChildCopied, ref strChildAncestor, dispatcher, signal, false);

					if (!String.IsNullOrEmpty(strChildCopied))
					{
						if (bAppend)
							strCopied = strCopied + strChildCopied;
						else
							strCopied = strChildCopied + strCopied;
					}

					if (!String.IsNullOrEmpty(strChildAncestor))
					{
						if (bAppend)
							strAncestor = strAncestor + strChildAncestor;
						else
							strAncestor = strChildAncestor + strAncestor;
					}
				}
			}
		}

		/// <summary>
		/// Counts every item below parent, recursing through collection and single-value content; a
		/// single string value is not counted. Example: a user object holding a Grid with two
		/// content-free buttons gives 3.
		/// </summary>
		private void CountDescendants(ModelItem parent, ref int descCount)
		{
			if (null != parent && null != parent.Content && parent.Content.IsSet)
			{
				if (parent.Content.IsCollection)
				{
					foreach (ModelItem subItem in parent.Content.Collection)
					{
						descCount = descCount + 1;
						CountDescendants(subItem, ref descCount);
					}
				}
				else if (!parent.Content.Value.ItemType.Equals(typeof(string)))
				{
					descCount = descCount + 1;
					CountDescendants(parent.Content.Value, ref descCount);
				}
			}
		}
		
		/// <summary>
		/// Pastes on a later Background pass.
		/// </summary>
		private void OnPasteCommand(object sender, ExecutedRoutedEventArgs e)
		{
			Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
				new SendOrPostCallback(
				   delegate(object ev)
				   {
					   InvokePasteHandler(e);
				   }), null);
		}

		/// <summary>
		/// ValidateCopy reports through bSameControl; when true, the static bPasting flag is raised
		/// and passed to the client before pasting. The paste runs with editTask removed, and if
		/// the new primary selection is a drop-down while the last cut or copy turned ShowList off,
		/// ShowList is turned on for it.
		/// </summary>
		private void InvokePasteHandler(ExecutedRoutedEventArgs e)
		{
			Microsoft.Windows.Design.Interaction.Selection selection = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
			Microsoft.Windows.Design.Interaction.DesignerView view = Microsoft.Windows.Design.Interaction.DesignerView.FromContext(this.Context);

			if (null != view)
			{
				IPBTrackCreation copyCreation = new pbDesignerServices.pbTrackCreation();

				bool bSameControl = false;
				copyCreation.ValidateCopy(ref bSameControl);
				if (bSameControl)
				{
					CreationFeatureConnector.bPasting = true;
					copyCreation.SetPasteData(CreationFeatureConnector.bPasting);
				}

				selectionTool.Tasks.Remove(editTask);
				ApplicationCommands.Paste.Execute(selection, view);
				selectionTool.Tasks.Insert(0, editTask);

				Microsoft.Windows.Design.Interaction.Selection sel2 = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
				if (typeof(DropDownListBox) == sel2.PrimarySelection.ItemType || typeof(DropDownPictureListBox) == sel2.PrimarySelection.ItemType)
				{
					if (bResetShowList)
						sel2.PrimarySelection.Properties["ShowList"].SetValue(true);
				}
			}
		}

		/// <summary>
		/// Installs command handling only for a SelectionTool or the control creation tool looked
		/// up by name. In isDescendant or isSVO mode the edit commands go to the VI handlers and
		/// the view also gets z-order replacements; otherwise the plain handlers are used and only
		/// view code is replaced.
		/// </summary>
		private void CheckCommands()
		{
			Microsoft.Windows.Design.Interaction.Tool tool = this.Context.Items.GetValue<Microsoft.Windows.Design.Interaction.Tool>();
			// With throwOnError false this yields null when the type cannot be loaded, and then
			// only SelectionTool qualifies.
			Type controlCreationToolType = Type.GetType("MS.Internal.Creation.ControlCreationTool, Microsoft.Windows.Design.Developer, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
			if (null != tool)
			{
				if (typeof(SelectionTool).IsAssignableFrom(tool.GetType())
					|| ((null != controlCreationToolType) && (controlCreationToolType == tool.GetType())))
				{
					if (isDescendant || isSVO)
					{
						// A new tool lacks the old editTask, so a fresh task is built for it and
						// selectionTool moves to that tool.
						if (null == selectionTool || null == editTask || (!tool.Tasks.Contains(editTask)))
						{
							selectionTool = tool;

							editTask = new Microsoft.Windows.Design.Interaction.Task();

							editTask.CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, OnVIEditCommand, OnCanExecuteVIEditCommand));
							editTask.CommandBindings.Add(new CommandBinding(ApplicationCommands.Cut, OnVIEditCommand, OnCanExecuteVIEditCommand));
							editTask.CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, OnVIEditCommand, OnCanExecuteVIEditCommand));
							editTask.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnVIEditCommand, OnCanExecuteVIEditCommand));
							selectionTool.Tasks.Insert(0, editTask);
						}

						Microsoft.Windows.Design.Interaction.DesignerView view = Microsoft.Windows.Design.Interaction.DesignerView.FromContext(this.Context);
						if (null != view)
						{
							// Rebinding happens on first use or when the view is back to 8
							// bindings. Example: with 8 bindings, index 3 holds the command;
							// inserting the replacement at 3 makes 9, which triggers the z-order
							// step below in the same call.
							if ((null == cmdViewCode) || (8 == view.CommandBindings.Count))
							{
								cmdViewCode = view.CommandBindings[3].Command;
								view.CommandBindings.Insert(3, new CommandBinding(cmdViewCode, OnViewCodeCommand, OnCanExecuteViewCodeCommand));
							}

							if ((null == cmdBringForward) || (9 == view.CommandBindings.Count) )
							{
								// With 9 bindings the originals from old index 4 sit at 5 to 8;
								// their replacements go to 4 to 7, giving 13 bindings.
								cmdBringForward = view.CommandBindings[5].Command;
								cmdBringToFront = view.CommandBindings[6].Command;
								cmdSendToBack = view.CommandBindings[7].Command;
								cmdSendBackward = view.CommandBindings[8].Command;

								view.CommandBindings.Insert(4, new CommandBinding(cmdBringForward, OnVIOrderCommand, OnCanExecuteVIOrderCommand));
								view.CommandBindings.Insert(5, new CommandBinding(cmdBringToFront, OnVIOrderCommand, OnCanExecuteVIOrderCommand));
								view.CommandBindings.Insert(6, new CommandBinding(cmdSendToBack, OnVIOrderCommand, OnCanExecuteVIOrderCommand));
								view.CommandBindings.Insert(7, new CommandBinding(cmdSendBackward, OnVIOrderCommand, OnCanExecuteVIOrderCommand));
							}
						}
					}
					else
					{
						if (null == selectionTool || null == editTask || (!tool.Tasks.Contains(editTask)))
						{
							selectionTool = tool;

							editTask = new Microsoft.Windows.Design.Interaction.Task();

							editTask.CommandBindings.Add(new CommandBinding(ApplicationCommands.Delete, OnDeleteCommand, OnCanExecuteDeleteCommand));
							editTask.CommandBindings.Add(new CommandBinding(ApplicationCommands.Cut, OnCutCopyCommand, OnCanExecuteCutCopyCommand));
							editTask.CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy, OnCutCopyCommand, OnCanExecuteCutCopyCommand));
							editTask.CommandBindings.Add(new CommandBinding(ApplicationCommands.Paste, OnPasteCommand, OnCanExecutePasteCommand));
							selectionTool.Tasks.Insert(0, editTask);
						}

						Microsoft.Windows.Design.Interaction.DesignerView view = Microsoft.Windows.Design.Interaction.DesignerView.FromContext(this.Context);
						if (null != view)
						{
							// Outside descendant mode only view code is replaced, leaving 9
							// bindings, which the z-order test above matches if the mode later
							// switches.
							if ((null == cmdViewCode) || (8 == view.CommandBindings.Count))
							{
								cmdViewCode = view.CommandBindings[3].Command;
								view.CommandBindings.Insert(3, new CommandBinding(cmdViewCode, OnViewCodeCommand, OnCanExecuteViewCodeCommand));
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Empty before any name has been set.
		/// </summary>
		public string GetOriginalName()
		{
			return (queOriginalName.Count == 0) ? (String.Empty) : queOriginalName.Peek();
		}

		/// <summary>
		/// Keeps a single entry: the old name is dropped before the new one is queued.
		/// </summary>
		public void SetOriginalName(string name)
		{
			if ( queOriginalName.Count == 0 )
			{
				queOriginalName.Enqueue(name);
				return;
			}
			queOriginalName.Peek();
			queOriginalName.Dequeue();
			queOriginalName.Enqueue(name);
		}
		
		/// <summary>
		/// Picks the element to open code for: the primary selection, or its nearest ancestor that
		/// is not a Panel; when every item up to the root is a Panel, the selection itself is used.
		/// </summary>
		internal static void ShowDefaultEvent(EditingContext context)
		{
			Microsoft.Windows.Design.Interaction.Selection selection = context.Items.GetValue<Microsoft.Windows.Design.Interaction.Selection>();
			if (selection != null)
			{
				ModelItem modelItem = selection.PrimarySelection;
				if (modelItem != null)
				{
					ModelItem parentItem;
					for (parentItem = modelItem; parentItem != null; parentItem = parentItem.Parent)
					{
						if (!typeof(Panel).IsAssignableFrom(parentItem.ItemType))
						{
							modelItem = parentItem;
							break;
						}
					}

					DefaultEventAttribute defaultEventAttribute = null;
					if (defaultEventAttribute != null && defaultEventAttribute.Name != null)
					{
						ModelEvent modelEvent = modelItem.Events.Find(defaultEventAttribute.Name);
						if (modelEvent != null)
						{
							EventBindingService service = context.Services.GetService<EventBindingService>();
							if (service != null)
							{
								string methodName = null;
								if (0 < modelEvent.Handlers.Count)
								{
									foreach (string handler in modelEvent.Handlers)
									{
										methodName = handler;
										break;
									}

									try
									{
										service.ValidateMethodName(modelEvent, methodName);
									}
									catch (NotSupportedException)
									{
									}
								}

								bool flag = false;
								foreach (string methodHandler in service.GetMethodHandlers(modelEvent))
								{
									if (methodName == null)
									{
										methodName = methodHandler;
										flag = !service.AllowClassNameForMethodName();
										break;
									}
									else if (methodName == methodHandler)
									{
										flag = true;
										break;
									}
								}

								if (methodName == null || !flag)
								{
									if (methodName == null)
									{
										methodName = service.CreateUniqueMethodName(modelEvent);
										if (methodName == null)
										{
											return;
										}
									}
									else
									{
										flag = true;
									}

									if (!service.IsExistingMethodName(modelEvent, methodName) && !service.CreateMethod(modelEvent, methodName))
									{
										return;
									}

									if (!flag && !service.AddEventHandler(modelEvent, methodName))
									{
										modelEvent.Handlers.Add(methodName);
									}
								}

								service.ShowMethod(modelEvent, methodName);
								return;
							}
						}
					}
					else
					{
						// Opens the method for the element's Initialized event, passing the
						// element's Name as the method name; nothing happens when that event or
						// EventBindingService is missing.
						ModelEvent modelEvent2 = modelItem.Events.Find("Initialized");
						if (modelEvent2 != null)
						{
							EventBindingService service2 = context.Services.GetService<EventBindingService>();
							if (service2 != null)
							{
								service2.ShowMethod(modelEvent2, modelItem.Name);
							}
						}
					}
				}
			}
		}


	}
}
