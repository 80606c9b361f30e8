/*
 * Provides in-place text editing for the primary selection on the WPF designer surface. Two
 * immutable context items carry shared state: TabOrderScopeItem holds the tab-order scope, and
 * InplaceItem holds whether editing is on. Each change is published by setting a new instance.
 * ShowInplaceEditorTask binds F2 to toggle InplaceItem. ControlsInplaceAdorner listens for that
 * change; when editing turns on it overlays a TextBox on the control, opens a ModelEditingScope
 * and adds an "Edit Text" task bound to Return. When editing turns off or the TextBox loses focus,
 * it commits the scope and removes the TextBox, and every key release writes the TextBox text to
 * the control's Text property.
 */
using System.Reflection;

using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Services;
using Microsoft.Windows.Design.Model;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// ModelScope is the model item under which tab-ordered items are gathered; the parameterless
    /// constructor gives a null scope.
    /// </summary>
    public class TabOrderScopeItem : ContextItem
    {
        private ModelItem modelScope;

        public TabOrderScopeItem()
        {
            modelScope = null;
        }

        public TabOrderScopeItem(ModelItem item)
        {
            modelScope = item;
        }

        public ModelItem ModelScope
        {
            get { return modelScope; }
        }

        /// <summary>
        /// Returning its own type lets the context item store keep one current instance of this
        /// class; sealed so subclasses share that slot.
        /// </summary>
        public sealed override Type ItemType
        {
            get
            {
                return typeof(TabOrderScopeItem);
            }
        }
    }
    

    /// <summary>
    /// Enabled is true only for an instance built with event args; the parameterless form
    /// represents "not editing". Toggling means replacing the instance in the context.
    /// </summary>
    public class InplaceItem : ContextItem
    {
        private EventArgs execArgs;
        private bool enabled;

        public InplaceItem()
        {
            execArgs = null;
            enabled = false;
        }
        public InplaceItem(EventArgs args)
        {
            execArgs = args;
            enabled = true;
        }

        public EventArgs ExecArgs
        {
            get { return execArgs; }
        }

        public bool Enabled
        {
            get { return enabled; }
        }

        public sealed override Type ItemType
        {
            get
            {
                return typeof(InplaceItem);
            }
        }
    }

    /// <summary>
    /// Keeps one TextBox per adorner instance, built on first use, and places it either over the
    /// control's first TextBlock or by per-type offsets. The batchedChange field is open only while
    /// editing is on.
    /// </summary>
    class ControlsInplaceAdorner : PrimarySelectionAdornerProvider
    {
        private ModelItem adornedControlModel;
        // This is the editor for in place editing.
        private TextBox editGlyph;
        // This is an important helper that deals with location etc. of the element we attach to.
        private AdornerPanel adornersPanel;
        
        // Starts a transaction which gets committed and modifies model
        // when the textedit is no longer in focus.
        private ModelEditingScope batchedChange;

        /// <summary>
        /// The panel is created once and stays in Adorners; IsContentFocusable is needed so the
        /// TextBox can take keyboard focus.
        /// </summary>
        public ControlsInplaceAdorner()
            : base()
        {
            adornersPanel = new AdornerPanel();
            adornersPanel.IsContentFocusable = true;
            this.Adorners.Add(adornersPanel);
        }

        /// <summary>
        /// The subscription and the PropertyChanged handler attached here are both removed in
        /// Deactivate.
        /// </summary>
        protected override void Activate(ModelItem item)
        {
            adornedControlModel = item;
            base.Context.Items.Subscribe<InplaceItem>(OnInplaceItemChanged);
            adornedControlModel.PropertyChanged += OnEditedItemPropertyChanged;
            base.Activate(item);
        }

        /// <summary>
        /// The disabled InplaceItem is published while the handler is still subscribed, so an open
        /// edit can be closed and the editor removed before the subscription goes away.
        /// </summary>
        protected override void Deactivate()
        {
            InplaceItem ipEdit = new InplaceItem();
            base.Context.Items.SetValue(ipEdit);

            if (adornedControlModel != null)
            {
                adornedControlModel.PropertyChanged -= OnEditedItemPropertyChanged;
                adornedControlModel = null;
            }
            base.Context.Items.Unsubscribe<InplaceItem>(OnInplaceItemChanged);

            base.Deactivate();
        }

        /// <summary>
        /// Handles both directions of the toggle: a disabled item ends the edit, and an enabled one
        /// starts it. The current Tool is read so the simulated task can be added to or taken from
        /// the selection tool.
        /// </summary>
        private void OnInplaceItemChanged(InplaceItem item)
        {
            Tool tool = base.Context.Items.GetValue<Tool>();
            //Case occurs when edit ends
            if (!item.Enabled)
            {
                // Complete the model edit when the textbox is dropped from the view
                if (batchedChange != null)
                {
                    // Complete commits the Text changes gathered since BeginEdit, and the field is
                    // cleared so LostFocus does not commit twice.
                    batchedChange.Complete();
                    batchedChange.Dispose();
                    batchedChange = null;
                }
                adornersPanel.Children.Remove(EditGlyph);

                // Remove the simulated Edit Text task
                if (tool != null && typeof(SelectionTool).IsAssignableFrom(tool.GetType()) &&
                    (tool.Tasks[0].Description.Equals("Edit Text")))
                {
                    // Only the first task is removed, and only when its description matches the
                    // one inserted by the enable branch.
                    tool.Tasks.RemoveAt(0);
                }
            }
            else
            {
                // The panel child is added before Focus, because the TextBox must be in the visual
                // tree to receive focus.
                adornersPanel.Children.Add(EditGlyph);
                EditGlyph.Text = GetCurrentText();
                // The TextBox is reused across edits, so removing the handlers before adding them
                // keeps exactly one subscription of each.
                EditGlyph.KeyUp -= EditGlyph_KeyUp;
                EditGlyph.LostFocus -= EditGlyph_LostFocus;
                EditGlyph.KeyUp += EditGlyph_KeyUp;
                EditGlyph.LostFocus += EditGlyph_LostFocus;
                EditGlyph.SelectAll();
                EditGlyph.Focus();

                // Add a simulated Edit Text task to get a nice Glyph next to
                // the EditTask.
                if (tool != null && typeof(SelectionTool).IsAssignableFrom(tool.GetType()))
                {
                    // The task binds Return to the same toggle as F2; since editing is on at this
                    // point, Return turns it off.
                    Task editTask = new Task();
                    ToolCommand editCommand = new ToolCommand("DeactivateEdit");

                    editTask.ToolCommandBindings.Add(
                        new ToolCommandBinding(
                            editCommand, ShowInplaceEditorTask.EnableInplaceEditor));

                    editTask.InputBindings.Add(
                        new InputBinding(editCommand, new KeyGesture(Key.Return)));

                    editTask.Description = "Edit Text";

                    // Just for nicety move to top of tasklist.
                    // The position 0 should be reserved by convention
                    tool.Tasks.Insert(0, editTask);
                }

                // Keep the model transaction open until the editor loses visibility
                batchedChange = adornedControlModel.BeginEdit();

            }
        }

        /// <summary>
        /// Built once and cached in editGlyph, so placement is decided from the control's
        /// properties at first use. The three edit types always use per-type offsets. Other types
        /// call UpdateTextBlockLocation, and the per-type offsets are used only when it finds no
        /// TextBlock.
        /// </summary>
        private TextBox EditGlyph
        {
            get
            {
                if (editGlyph == null)
                {
                    TextBox glyph = null;

                    glyph = new TextBox();

                    glyph.BorderThickness = new System.Windows.Thickness(0);
                    glyph.Margin = new System.Windows.Thickness(0);
                    // Places the editor last in keyboard tab order.
                    glyph.TabIndex = int.MaxValue;
                    // Empty or ambiguos Height/Width breaks LostFocus event!
                    // Sets Height/Width equal to ActualHeight/-Width
                    glyph.Height = Double.NaN;
                    glyph.Width = Double.NaN;

                    Color color = PBWPFColor.GetColor(0x40000000);
                    glyph.Background = new SolidColorBrush(color);

                    color = PBWPFColor.GetColor(0x2000000);
                    glyph.Foreground = new SolidColorBrush(color);

                    int backColorVal = 0;
                    // BackColor is read as text and parsed; a value that does not parse falls back
                    // to 0.
                    ModelProperty backColorProp = adornedControlModel.Properties.Find("BackColor");
                    if (backColorProp != null)
                    {
                        string s = adornedControlModel.Properties["BackColor"].Value.GetCurrentValue().ToString();
                        try
                        {
                            backColorVal = Int32.Parse(s);
                        }
                        catch (Exception) { backColorVal = 0; }

                        PBWPFColor.IsTransparentColor(backColorVal);
                    }

                    // This control will have own "textblock" - don't search for textblock
                    if (typeof(SingleLineEdit) == adornedControlModel.ItemType
                        || typeof(MultiLineEdit) == adornedControlModel.ItemType
                        || typeof(EditMask) == adornedControlModel.ItemType
                        || !UpdateTextBlockLocation(glyph))
                    {
                        // The short-circuit in the condition means UpdateTextBlockLocation runs
                        // only for types other than the three edit types, and a true result skips
                        // this block.
                        double yTxtDiff = 0;
                        double yFrmDiff = 0;
                        // Determine the Y-offset from the control height as FontSize don't adapt
                        // to work with the view "as is" requires approximations
                        short pbHeight = 0;
                        // The height is taken from the computed value, then from the parsed
                        // current value, then from the default. Unboxing to short throws when the
                        // boxed value is not a short, and the catch then leaves yTxtDiff at 0.
                        try
                        {
                            // Get computed value
                            pbHeight = (short)(adornedControlModel.Properties["PBHeight"].ComputedValue);
                            if (pbHeight == 0)
                            {
                                // Maybe picked up from compute cache? try again w/ Value = current value
                                string val = adornedControlModel.Properties["PBHeight"].Value.GetCurrentValue().ToString();
                                try
                                {
                                    // This would be the right value now
                                    pbHeight = Int16.Parse(val);
                                }
                                catch (Exception) { }
                            }

                            if (pbHeight == 0)
                            {
                                // Must have default
                                pbHeight = (short)(adornedControlModel.Properties["PBHeight"].DefaultValue);
                            }

                            if (pbHeight != 0)
                            {
                                // Centers the text vertically. Example: a converted height of 40
                                // and FontSize 12 give 40 / 2 - 12 = 8; a height of 20 gives -2,
                                // which is clamped to 0.
                                yFrmDiff = SizePositionFeatureConnector.convertToYValue(pbHeight);
                                yTxtDiff = yFrmDiff;
                                yTxtDiff = yTxtDiff / 2 - glyph.FontSize;
                                if (yTxtDiff < 0)
                                    yTxtDiff = 0;
                            }
                            
                        }
                        catch (Exception) { yTxtDiff = 0; }

                        // The controls all have different internal composition which need 
                        // some operations to make it mold better int to the view. At this
                        // stage there are no reliable ways to do this since we'll both have
                        // to make decisions on attachment, offset and stretching that can't
                        // be trusted to work all the time.
                        AdornerPlacementCollection coll = new AdornerPlacementCollection();
                        // Each placement pair takes a factor and a pixel offset. The CheckBox
                        // editor is shifted right by 14 and its width reduced by 14, so its right
                        // edge stays on the control's right edge.
                        if (adornedControlModel.ItemType == typeof(CheckBox))
                        {
                            // Offset content when checkbox has "inline" content that offsets text
                            coll.PositionRelativeToAdornerWidth(0, 14);
                            coll.PositionRelativeToAdornerHeight(0, yTxtDiff);
                            coll.SizeRelativeToContentHeight(1.2, 0);
                            coll.SizeRelativeToContentWidth(1, -14);
                        }
                        else if (adornedControlModel.ItemType == typeof(RadioButton))
                        {
                            // Offset content when radiobutton has "inline" content that offsets text
                            coll.PositionRelativeToAdornerWidth(0, 13);
                            // The RadioButton uses the same scheme as the CheckBox, with a 13
                            // pixel indent.
                            coll.PositionRelativeToAdornerHeight(0, yTxtDiff);
                            coll.SizeRelativeToContentHeight(1.2, 0);
                            coll.SizeRelativeToContentWidth(1, -13);
                        }
                        else if (adornedControlModel.ItemType == typeof(PictureButton))
                        {
                            // An alignment property that is missing or fails to read leaves an
                            // empty string, which GetTextAlignment maps to Left.
                            string hTxtAlign = "";
                            try
                            {
                                hTxtAlign = adornedControlModel.Properties["HTextAlign"].Value.GetCurrentValue().ToString().ToLowerInvariant();
                            }
                            catch (Exception) { }

                            glyph.TextAlignment = GetTextAlignment(hTxtAlign);

                            string vTxtAlign = "";
                            try
                            {
                                vTxtAlign = adornedControlModel.Properties["VTextAlign"].Value.GetCurrentValue().ToString().ToLowerInvariant();
                            }
                            catch (Exception) { }

                            // A "bottom" value puts the top at yFrmDiff - FontSize - 6; for
                            // example 40 - 12 - 6 = 22. Values other than the four listed add no
                            // vertical placement.
                            if (vTxtAlign == "top")
                                coll.PositionRelativeToAdornerHeight(0, 0);
                            else if (vTxtAlign == "bottom")
                                coll.PositionRelativeToAdornerHeight(0, yFrmDiff - glyph.FontSize - 6);
                            else if (vTxtAlign == "vcenter")
                                coll.PositionRelativeToAdornerHeight(0, yTxtDiff);
                            else if (vTxtAlign == "multiline")
                                coll.PositionRelativeToAdornerHeight(0, 0);

                            coll.PositionRelativeToAdornerWidth(0, 0);
                            coll.SizeRelativeToContentHeight(1, 0);
                            coll.SizeRelativeToContentWidth(1, 0);
                        }
                        else if( adornedControlModel.ItemType == typeof(GroupBox))
                        {
                            // Groupbox has an cornerradius on topborder which requires special offset
                            coll.PositionRelativeToAdornerWidth(0, -2);
                            // The GroupBox editor is moved 2 pixels up and left, and its width
                            // grows by 2 to keep the right edge.
                            coll.PositionRelativeToAdornerHeight(0, -2);
                            coll.SizeRelativeToContentHeight(1, 0);
                            coll.SizeRelativeToContentWidth(1, 2);
                        }
                        else if (adornedControlModel.ItemType == typeof(EditMask))
                        {
                            // This EditMask branch uses the TextAlignment property, while
                            // MultiLineEdit and StaticText read Alignment.
                            string txtAlign = "";
                            try
                            {
                                txtAlign = adornedControlModel.Properties["TextAlignment"].Value.GetCurrentValue().ToString().ToLowerInvariant();
                            }
                            catch (Exception) { }

                            glyph.TextAlignment = GetTextAlignment(txtAlign);

                            // No need to offset lef or top since it mirrors attachedcontrol
                            coll.PositionRelativeToAdornerWidth(0, 0);
                            coll.PositionRelativeToAdornerHeight(0, yTxtDiff);
                            coll.SizeRelativeToContentHeight(1, 0);
                            coll.SizeRelativeToContentWidth(1, 0);
                        }
                        else if (adornedControlModel.ItemType == typeof(SingleLineEdit))
                        {
                            coll.PositionRelativeToAdornerWidth(0, 0);
                            coll.PositionRelativeToAdornerHeight(0, yTxtDiff);
                            coll.SizeRelativeToContentHeight(1, 0);
                            coll.SizeRelativeToContentWidth(1, 0);
                        }
                        else if (adornedControlModel.ItemType == typeof(MultiLineEdit))
                        {
                            // The MultiLineEdit editor stays at the top with no yTxtDiff, since
                            // multi-line text starts at the top.
                            string txtAlign = "";
                            try
                            {
                                txtAlign = adornedControlModel.Properties["Alignment"].Value.GetCurrentValue().ToString().ToLowerInvariant();
                            }
                            catch (Exception) { }

                            glyph.TextAlignment = GetTextAlignment(txtAlign);

                            coll.PositionRelativeToAdornerWidth(0, 0);
                            coll.PositionRelativeToAdornerHeight(0, 0);
                            coll.SizeRelativeToContentHeight(1, 0);
                            coll.SizeRelativeToContentWidth(1, 0);
                        }
                        else if (adornedControlModel.ItemType == typeof(CommandButton))
                        {
                            coll.PositionRelativeToAdornerWidth(0, 0);
                            coll.PositionRelativeToAdornerHeight(0, yTxtDiff);
                            coll.SizeRelativeToContentHeight(1, 0);
                            coll.SizeRelativeToContentWidth(1, 0);
                        }
                        else if (adornedControlModel.ItemType == typeof(StaticText) || 
                                        adornedControlModel.ItemType == typeof(StaticHyperLink))
                        {
                            // Seems to be a 3 pixel mismatch in position for a StaticText
                            // control (w/o border).
                            string txtAlign = "";
                            try
                            {
                                txtAlign = adornedControlModel.Properties["Alignment"].Value.GetCurrentValue().ToString().ToLowerInvariant();
                            }
                            catch (Exception) { }
                        
                            glyph.TextAlignment = GetTextAlignment(txtAlign);

                            // The StaticText editor is moved 3 pixels left and its width grows by
                            // 3, so the right edge is unchanged.
                            coll.PositionRelativeToAdornerWidth(0, -3);
                            coll.PositionRelativeToAdornerHeight(0, 0);
                            coll.SizeRelativeToContentHeight(1, 0);
                            coll.SizeRelativeToContentWidth(1, 3);
                        }
                        else if (adornedControlModel.ItemType == typeof(TabPage))
                        {
                            // Offset to attach to the tab content area
                            coll.PositionRelativeToAdornerWidth(0, 3);
                            // The TabPage editor is moved into the content area below the tab
                            // header, and its height is reduced by the same 4 pixels.
                            coll.PositionRelativeToAdornerHeight(0, 4);
                            coll.SizeRelativeToContentHeight(1, -4);
                            coll.SizeRelativeToContentWidth(1, 3);
                        }
                        else
                        {
                            //NOTE: For unknown types, raw mode
                            coll.PositionRelativeToAdornerWidth(0, 0);
                            // Other types get an editor that exactly covers the control.
                            coll.PositionRelativeToAdornerHeight(0, 0);
                            coll.SizeRelativeToContentHeight(1, 0);
                            coll.SizeRelativeToContentWidth(1, 0);
                        }

                        // Placements are set only on this path; the TextBlock path positions the
                        // editor through the adorner margin instead.
                        AdornerPanel.SetPlacements(glyph, coll);
                    }

                    // This stretches the editor to mirror its visual parent as opposed
                    // to its content.
                    AdornerPanel.SetHorizontalStretch(glyph, AdornerStretch.Stretch);
                    // Applied on both paths, so the editor stretches with its visual parent.
                    AdornerPanel.SetVerticalStretch(glyph, AdornerStretch.Stretch);
                    
                    editGlyph = glyph;
                }

                return editGlyph;
            }
        }

        /// <summary>
        /// Updates the Textbox (glyph) to mirror position of TextBlock found in the attached control's view
        /// </summary>
        /// <param name="glyph">TextBox, Glyph to modify</param>
        /// <returns>True if the attached control contained a TextBlock else False</returns>
        private bool UpdateTextBlockLocation(TextBox glyph)
        {
            // Uses the first TextBlock found depth-first. Its origin, transformed into the
            // control's view coordinates, becomes the editor's left and top margin. Its font
            // family, size, style and weight are copied so the typed text lines up with the
            // rendered text.
            ViewItem textBlockView = FindTextBlock();

            if (null != textBlockView)
            {
                Point orgPoint = textBlockView.TransformToView(this.adornedControlModel.View).Transform(new Point(0, 0));
                AdornerPanel.SetAdornerMargin(glyph, new Thickness(orgPoint.X, orgPoint.Y, 0, 0));

                // Mirror style of the element to glyphy
                TextBlock tb = textBlockView.PlatformObject as TextBlock;
                if (null != tb)
                {
                    glyph.FontFamily = tb.FontFamily;
                    glyph.FontSize = tb.FontSize;
                    glyph.FontStyle = tb.FontStyle;
                    glyph.FontWeight = tb.FontWeight;
                }

                return true;
            }
            
            // No TextBlock in Visual Tree
            return false;
        }

        private ViewItem FindTextBlock()
        {
            // The TextBlock type is resolved through the editing context so the assignability test
            // matches the view items' types.
            Type textBlockType = ModelFactory.ResolveType(
                    Context, new Microsoft.Windows.Design.Metadata.TypeIdentifier(typeof(TextBlock).FullName));

            return FindTextBlock(textBlockType, this.adornedControlModel.View);
        }

        /// <summary>
        /// A depth-first, pre-order search: a node is tested before its children, and the first
        /// match ends the search. A null view yields null.
        /// </summary>
        private ViewItem FindTextBlock(Type textBlockType, ViewItem view)
        {
            if (null == view)
                return null;

            if (textBlockType.IsAssignableFrom(view.ItemType))
                return view;

            foreach( ViewItem subView in view.VisualChildren)
            {
                ViewItem found = FindTextBlock(textBlockType, subView);
                if (null != found)
                    return found;
            }

            return null;
        }

        void OnEditedItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Re-aligns the editor after each Text change, because the TextBlock's position inside
            // the control can move with its content.
            if (e.PropertyName == "Text" && EditGlyph != null)
            {
                UpdateTextBlockLocation(EditGlyph);
            }
        }

        /// <summary>
        /// Expects lower-case input; any other or empty value maps to Left.
        /// </summary>
        private TextAlignment GetTextAlignment(string sAlign)
        {
            if (sAlign == "left")
                return TextAlignment.Left;
            else if (sAlign == "right")
                return TextAlignment.Right;
            else if (sAlign == "center")
                return TextAlignment.Center;
            else if (sAlign == "justify")
                return TextAlignment.Justify;
            else
                return TextAlignment.Left;
        }

        /// <summary>
        /// Writes the text on every key release that changes it. While batchedChange is open these
        /// writes join that single edit.
        /// </summary>
        void EditGlyph_KeyUp(object sender, KeyEventArgs e)
        {
            string newText = EditGlyph.Text;

            // If nothing changed don't even bother to set property
            if (newText.Equals(this.GetCurrentText()))
                return;

            // Save
            ModelProperty prop = adornedControlModel.Properties["Text"];
            prop.SetValue(newText);

            // Key up is before there is any re-rendering so the value is not available
            // immediately. Post at background priority instead. This means inplace editing is DECOUPLED from the text property
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, 
                new System.Threading.SendOrPostCallback(
                    delegate( object state) 
                    {
                        // Queued at Background priority so it runs after the control has
                        // re-rendered with the new text, when the TextBlock's position is current.
                        UpdateTextBlockLocation(EditGlyph); 
                    }), 
                null);
        }

        /// <summary>
        /// Commits any open edit and takes the editor off the panel. It publishes a disabled
        /// InplaceItem only when editing is still on, so an edit already ended by the toggle is not
        /// ended twice.
        /// </summary>
        void EditGlyph_LostFocus(object sender, RoutedEventArgs e)
        {
            // Complete the model edit
            if (batchedChange != null)
            {
                batchedChange.Complete();
                batchedChange.Dispose();
                batchedChange = null;
            }
            if (adornedControlModel != null)
            {
                adornersPanel.Children.Remove(EditGlyph);
            }
            if (base.Context.Items.GetValue<InplaceItem>().Enabled)
            {
                base.Context.Items.SetValue(new InplaceItem());
            }
        }

        /// <summary>
        /// Gets the actual value being edited. This value is ComputedValue 
        /// of a string since the textbox never can show any other value 
        /// represented as a text.
        /// </summary>
        /// <returns>string containing the actual value being edited</returns>
        private string GetCurrentText()
        {
            // The cast requires the computed Text value to be a string or null.
            string value = (string)adornedControlModel.Properties["Text"].ComputedValue;
            return value;
        }

        /// <summary>
        /// An IValueConverter which converts ModelItem to String values.
        /// </summary>
        private class ContentConverter : System.Windows.Data.IValueConverter
        {
            /// <summary>
            /// A ModelItem yields its current value, which is not always a string; any other
            /// non-null value yields its ToString result, and null yields an empty string.
            /// ConvertBack returns its input unchanged.
            /// </summary>
            public object Convert(
                object value, Type targetType, 
                object parameter, System.Globalization.CultureInfo culture)
            {
                if (value is ModelItem)
                {
                    return ((ModelItem)value).GetCurrentValue();
                }
                else if( value != null)
                {
                    return value.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }

            public object ConvertBack(
                object value, Type targetType, 
                object parameter, System.Globalization.CultureInfo culture)
            {
                return (value);
            }
        }
    }

    /// <summary>
    /// Adds one ShowInplaceEditorTask when constructed and points it at each newly selected item.
    /// </summary>
    class ControlsInplaceTask : PrimarySelectionTaskProvider
    {
        private ShowInplaceEditorTask editTask;

        public ControlsInplaceTask()
            : base()
        {
            editTask = new ShowInplaceEditorTask();
            this.Tasks.Add(editTask);
        }

        protected override void Activate(ModelItem item)
        {
            base.Activate(item);
            // Updated after base.Activate, so the task always refers to the current primary
            // selection.
            editTask.Item = item;
        }
    }

    /// <summary>
    /// F2 runs the "ActivateEdit" command, which calls EnableInplaceEditor.
    /// </summary>
    class ShowInplaceEditorTask : Task
    {
        ModelItem item;

        public ModelItem Item
        {
            get { return item; }
            set { item = value; }
        }

        public ShowInplaceEditorTask()
            : base()
        {
            // Key gesture to activate the inplace editor
            ToolCommand editCommand = new ToolCommand("ActivateEdit");
            this.InputBindings.Add(new InputBinding(editCommand, new KeyGesture(Key.F2)));
            this.ToolCommandBindings.Add(new ToolCommandBinding(editCommand, EnableInplaceEditor));
        }

        /// <summary>
        /// Static so the adorner's Return task can bind to it as well. It toggles InplaceItem in
        /// the context: when it is off, a new enabled item carrying args is set; when it is on, a
        /// disabled one replaces it.
        /// </summary>
        public static void EnableInplaceEditor(object sender, ExecutedToolEventArgs args)
        {
            EditingContext context = GestureData.FromEventArgs(args).Context;
            InplaceItem item = context.Items.GetValue<InplaceItem>();

            if (item.Enabled)
                context.Items.SetValue(new InplaceItem());
            else
                context.Items.SetValue(new InplaceItem(args));
        }
    }
}
