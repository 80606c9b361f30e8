/*
 * Builds design-time metadata for a set of control types and hands it to a WPF designer through
 * IProvideAttributeTable. Reading AttributeTable first checks the current process name. When it
 * starts with "pb" or "im" in any letter case, per-type Register methods add toolbox visibility,
 * default-property attributes and type-specific editors. Set...Editor methods then attach one
 * editor to a property that many types share, and a last step adds numeric and skin editors. Every
 * step writes into the one builder field, and the getter returns the table built from it, while a
 * static constructor switches the running application to explicit shutdown.
 */
using Microsoft.Windows.Design.Metadata;
using se = Microsoft.Windows.Design.PropertyEditing;
using st = Microsoft.Windows.Design;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Implements IProvideAttributeTable, whose AttributeTable property a WPF designer reads to
    /// learn which attributes belong to which types and properties; apart from the builder field
    /// the class keeps no state.
    /// </summary>
    internal class Metadata : IProvideAttributeTable
    {
        /// <summary>
        /// A static constructor runs once, before the type is first used, and sets the current WPF
        /// application's ShutdownMode to OnExplicitShutdown, so that application keeps running when
        /// its windows close and ends only when Shutdown is called.
        /// </summary>
        static Metadata()
        {
            // Any exception from reading Application.Current or setting the mode is caught and
            // dropped. A failure here, for example when Application.Current is null, therefore
            // does not make the type initializer throw, and the class stays usable.
            try
            {
                // The setting applies to the host's own application object, not to anything this
                // class creates, so it changes how that whole application decides to shut down.
                System.Windows.Application.Current.ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown;
            }
            catch (System.Exception ex)
            {

            }
        }

        /// <summary>
        /// Shared by every Register and Set method and by the AttributeTable getter; it is created
        /// once per instance and never cleared, so each read of AttributeTable in a matching
        /// process adds the same attributes to it again before CreateTable is called.
        /// </summary>
        AttributeTableBuilder builder = new AttributeTableBuilder();

        /// <summary>
        /// Read by the designer host to get the attributes; all registration happens inside this
        /// getter rather than in a constructor, so nothing is added to the builder until the first
        /// read.
        /// </summary>
        public AttributeTable AttributeTable
        {
            get
            {
                // The current process name decides whether any metadata is registered at all, and
                // the check is repeated on every read of the property.
                System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();

                // An ordinal, case-insensitive prefix match: a process named "PbHost" passes the
                // first test, "imhost" passes the second, and "Designer" fails both, so the getter
                // then skips every registration and returns a table built from the untouched
                // builder.
                if (p.ProcessName.StartsWith("pb", System.StringComparison.OrdinalIgnoreCase) ||
                    p.ProcessName.StartsWith("im", System.StringComparison.OrdinalIgnoreCase))
                {
                    // Per-type registrations come first. Each adds ToolboxBrowsableAttribute, most
                    // add a DefaultPropertyAttribute, and some add editors that only that type
                    // needs, before the shared editors below are added to the same types.
                    RegisterCheckBox();
                    RegisterCommandButton();
                    RegisterDataWindow();
                    RegisterDatePicker();
                    RegisterDropDownListBox();
                    RegisterDropDownListBoxItem();
                    RegisterDropDownPictureListBox();
                    RegisterDropDownPictureListBoxItem();
                    RegisterEditMask();
                    RegisterGroupBox();
                    RegisterHProgressBar();
                    RegisterHScrollBar();
                    RegisterHTrackBar();
                    RegisterInkPicture();
                    RegisterLine();
                    RegisterListBox();
                    RegisterListBoxItem();
                    RegisterListView();
                    RegisterListViewItem();
                    RegisterMonthCalendar();
                    RegisterMultiLineEdit();
                    RegisterOleCustomControl();
                    RegisterOmControl();
                    RegisterOmCustomControl();
                    RegisterOmEmbeddedControl();
                    RegisterOval();
                    RegisterPicture();
                    RegisterPictureButton();
                    RegisterPictureHyperLink();
                    RegisterPictureListBox();
                    RegisterPictureListBoxItem();
                    RegisterRadioButton();
                    RegisterRectangle();
                    RegisterRichTextEdit();
                    RegisterRoundRectangle();
                    RegisterSingleLineEdit();
                    RegisterStaticHyperLink();
                    RegisterStaticText();
                    RegisterTab();
                    RegisterTabPage();
                    RegisterToolbar();
                    RegisterToolbarButton();
                    RegisterToolbarComboBoxItem();
                    RegisterTreeView();
                    RegisterTreeViewItem();
                    RegisterUserObject();
                    RegisterVProgressBar();
                    RegisterVScrollBar();
                    RegisterVTrackBar();
                    // Window gets its own editors from this call; its Skin and GetSkin editors are
                    // added separately at the end of this block, after all shared editors.
                    RegisterWindow();
                    RegisterWindowTab();
                    RegisterMDIClient();
                    RegisterMenuItem();
                    RegisterMenu();
                    RegisterContextMenu();
                    // NonVisualUserObject is the last type registered; it gets only the
                    // hidden-toolbox flag, with no default property and no editors anywhere in
                    // this class.
                    RegisterNonVisualUserObject();

                    // From here each call attaches one editor type to one property name across a
                    // fixed list of control types. The string argument is that property name, and
                    // several methods also add fixed property names for DatePicker or Line next to
                    // it.
                    SetAcceleratorEditor("Accelerator");
                    SetAssessibleRoleEditor("AccessibleRole");
                    // BorderStyle is handled by two methods whose type lists do not overlap:
                    // CheckBox, GroupBox and RadioButton get BorderStyleShortPropertyValueEditor
                    // from the next call, and the other listed types get BorderStyleValueEditor
                    // here, so each type receives one of the two.
                    SetBorderStyleEditor("BorderStyle");
                    SetBorderStyleShortEditor("BorderStyle");
                    SetDragIconEditor("DragIcon");
                    SetFaceNameEditor("FaceName");
                    SetFlowDirectionEditor("FlowDirection");
                    SetFontCharsetEditor("FontCharSet");
                    // The name passed is "PBFontFamily", not "FontFamily"; only DatePicker also
                    // gets entries named "FontFamily" and "CalendarFontFamily" inside
                    // SetFontFamilyEditor.
                    SetFontFamilyEditor("PBFontFamily");
                    SetFontPitchEditor("FontPitch");
                    SetPointerEditor("Pointer");
                    SetTabOrderEditor("TabOrder");
                    SetTextSizeEditor("TextSize");
                    SetWeightEditor("Weight");
                    // Position and size share one editor through four calls; size uses the names
                    // PBHeight and PBWidth rather than Height and Width.
                    SetXYWidthHeightEditor("X");
                    SetXYWidthHeightEditor("Y");
                    SetXYWidthHeightEditor("PBHeight");
                    SetXYWidthHeightEditor("PBWidth");

                    // Takes no argument because it names each property directly, covering numeric
                    // properties such as LineThickness, Limit and the progress-bar positions whose
                    // names differ between types.
                    SetMiscPositiveNumberEditor();

                    // Window's Skin and GetSkin properties both get SkinsValueEditor; they are
                    // added here rather than inside RegisterWindow, after every other step.
                    addCustomAttribute(typeof(Window), "GetSkin", typeof(SkinsValueEditor));
                    addCustomAttribute(typeof(Window), "Skin", typeof(SkinsValueEditor));
                }
                // Builds the table from everything the builder holds at this moment; in a process
                // whose name fails the check above, nothing was added, so the table comes from an
                // empty builder.
                return builder.CreateTable();
            }
        }

        /// <summary>
        /// Shows CheckBox in the toolbox with Automatic as its default property and sets its two
        /// color editors. Its font, pointer, drag icon, tab order and position editors, and the
        /// short BorderStyle editor, come later from the shared Set methods.
        /// </summary>
        private void RegisterCheckBox()
        {
            // These are type-level attributes. ToolboxBrowsableAttribute(true) lets the designer
            // list CheckBox in its toolbox, and DefaultPropertyAttribute names the property a
            // property grid selects first; both go through the builder overload that takes no
            // property name.
            builder.AddCustomAttributes(typeof(CheckBox),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Automatic"));

            // TextColor and BackColor use BrushExtendedEditor, the editor this class gives to
            // every property whose name ends in Color.
            addCustomAttribute(typeof(CheckBox), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(CheckBox), "BackColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// CommandButton only gets toolbox visibility and Cancel as its default property here. All
        /// of its editors, such as fonts, pointer and tab order, come from the shared Set methods,
        /// and it is in neither BorderStyle list.
        /// </summary>
        private void RegisterCommandButton()
        {
            builder.AddCustomAttributes(typeof(CommandButton),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Cancel"));
        }

        /// <summary>
        /// DataWindow defaults to Border. Besides the two editors below, the shared methods give it
        /// only AccessibleRole, BorderStyle, DragIcon, FlowDirection, TabOrder and the position
        /// editors, and none of the font editors.
        /// </summary>
        private void RegisterDataWindow()
        {
            builder.AddCustomAttributes(typeof(DataWindow),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Border"));

            // DWRichTextToolbarActivation and DataObject are DataWindow's only type-specific
            // editors, and neither editor type is used for any other property here.
            addCustomAttribute(typeof(DataWindow), "DWRichTextToolbarActivation", typeof(RichTextToolbarActivationValueEditor));
            addCustomAttribute(typeof(DataWindow), "DataObject", typeof(DWListDialogPropertyValueEditor));
        }

        /// <summary>
        /// DatePicker registers both date limits, Value, FirstDayOfWeek, Format and seven color
        /// properties, five of whose names begin with Calendar. Its calendar font properties are
        /// added inside the shared font methods, not here.
        /// </summary>
        private void RegisterDatePicker()
        {
            builder.AddCustomAttributes(typeof(DatePicker),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            // MaxDate and MinDate share one editor type, and each is registered on its own, with
            // no link between the two.
            addCustomAttribute(typeof(DatePicker), "MaxDate", typeof(DatePropertyValueEditor));
            addCustomAttribute(typeof(DatePicker), "MinDate", typeof(DatePropertyValueEditor));
            // Value gets ValuePropertyValueEditor, a separate type from the one used for the two
            // date limits.
            addCustomAttribute(typeof(DatePicker), "Value", typeof(ValuePropertyValueEditor));
            addCustomAttribute(typeof(DatePicker), "FirstDayOfWeek", typeof(WeekDayValueEditor));
            // Format uses DateTimeFormatValueEditor, which no other type in this class receives.
            addCustomAttribute(typeof(DatePicker), "Format", typeof(DateTimeFormatValueEditor));
            addCustomAttribute(typeof(DatePicker), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DatePicker), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarBackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarTitleBackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarTitleTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarTrailingTextColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// DropDownListBox defaults to Accelerator, gets its own Items editor and colors, and has
        /// Text marked browsable. The shared methods add its accelerator, font, border, pointer,
        /// tab order and position editors, and the numeric step adds Limit.
        /// </summary>
        private void RegisterDropDownListBox()
        {
            builder.AddCustomAttributes(typeof(DropDownListBox),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            // Items uses an editor type specific to this control; ListBox, DropDownPictureListBox,
            // PictureListBox and ListView each register a different Items editor type.
            addCustomAttribute(typeof(DropDownListBox), "Items", typeof(ItemsDialogPropertyValueEditor_DDLB));
            addCustomAttribute(typeof(DropDownListBox), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DropDownListBox), "BackColor", typeof(BrushExtendedEditor));

            // Unlike the other entries, Text gets an EditorBrowsableAttribute with state Always
            // instead of a value editor, which marks the property as one that code editors should
            // always list.
            builder.AddCustomAttributes(typeof(DropDownListBox), "Text",
                new System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Always));
        }

        /// <summary>
        /// Item types such as this one are only hidden from the toolbox; they get no default
        /// property and appear in none of the editor lists in this class.
        /// </summary>
        private void RegisterDropDownListBoxItem()
        {
            builder.AddCustomAttributes(typeof(DropDownListBoxItem),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// Adds picture properties to the DropDownListBox pattern. PictureName uses the same
        /// PictureListDialogPropertyValueEditor as PictureListBox, TreeView and ListView, and
        /// PictureWidth and PictureHeight share PictureWidthHeightValueEditor.
        /// </summary>
        private void RegisterDropDownPictureListBox()
        {
            builder.AddCustomAttributes(typeof(DropDownPictureListBox),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            addCustomAttribute(typeof(DropDownPictureListBox), "Items", typeof(ItemsAndIndexDialogPropertyValueEditor_DDPLB));
            addCustomAttribute(typeof(DropDownPictureListBox), "PictureName", typeof(PictureListDialogPropertyValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), "PictureMaskColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), "PictureWidth", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), "PictureHeight", typeof(PictureWidthHeightValueEditor));
        }

        /// <summary>
        /// Only the toolbox flag is set here; the owning DropDownPictureListBox carries all the
        /// picture and item editors.
        /// </summary>
        private void RegisterDropDownPictureListBoxItem()
        {
            builder.AddCustomAttributes(typeof(DropDownPictureListBoxItem),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// EditMask registers the mask, mask data type, calendar colors, code table, min-max, text
        /// case and alignment editors. The shared methods then add its accelerator, font, border,
        /// pointer, tab order and position editors.
        /// </summary>
        private void RegisterEditMask()
        {
            builder.AddCustomAttributes(typeof(EditMask),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            addCustomAttribute(typeof(EditMask), "MaskDataType", typeof(MaskDataTypeValueEditor));
            // Mask gets EditMaskMaskValueEditor and MaskDataType its own editor; they are
            // registered separately, and nothing in this method connects the chosen data type to
            // the mask.
            addCustomAttribute(typeof(EditMask), "Mask", typeof(EditMaskMaskValueEditor));
            addCustomAttribute(typeof(EditMask), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(EditMask), "BackColor", typeof(BrushExtendedEditor));
            // These five Calendar colors match the ones on DatePicker and use the same
            // BrushExtendedEditor.
            addCustomAttribute(typeof(EditMask), "CalendarBackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(EditMask), "CalendarTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(EditMask), "CalendarTitleBackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(EditMask), "CalendarTitleTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(EditMask), "CalendarTrailingTextColor", typeof(BrushExtendedEditor));
            // TextCase shares TextCaseValueEditor with SingleLineEdit and MultiLineEdit.
            // TextAlignment uses ShortAlignmentValueEditor, as the Alignment properties of
            // MultiLineEdit, StaticText, StaticHyperLink and Tab do.
            addCustomAttribute(typeof(EditMask), "DisplayData", typeof(CodeTableDialogPropertyValueEditor));
            addCustomAttribute(typeof(EditMask), "MinMax", typeof(MinMaxExtendedEditor));
            addCustomAttribute(typeof(EditMask), "TextCase", typeof(TextCaseValueEditor));
            addCustomAttribute(typeof(EditMask), "TextAlignment", typeof(ShortAlignmentValueEditor));
        }

        /// <summary>
        /// GroupBox defaults to BorderStyle, which gets BorderStyleShortPropertyValueEditor later
        /// from SetBorderStyleShortEditor rather than here.
        /// </summary>
        private void RegisterGroupBox()
        {
            builder.AddCustomAttributes(typeof(GroupBox),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("BorderStyle"));

            addCustomAttribute(typeof(GroupBox), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(GroupBox), "BackColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// The horizontal progress bar adds no editors here. Its MinPosition, MaxPosition and
        /// Position get PositiveNumberToUShortEditor in SetMiscPositiveNumberEditor; only the two
        /// progress bars use that editor, for these three properties.
        /// </summary>
        private void RegisterHProgressBar()
        {
            builder.AddCustomAttributes(typeof(HProgressBar),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("FlowDirection"));
        }

        /// <summary>
        /// Like VScrollBar, this type has no editors of its own; the shared methods give it
        /// AccessibleRole, DragIcon, FlowDirection, Pointer, TabOrder and position editors, but no
        /// font or border editors.
        /// </summary>
        private void RegisterHScrollBar()
        {
            builder.AddCustomAttributes(typeof(HScrollBar),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("FlowDirection"));
        }

        /// <summary>
        /// The horizontal and vertical track bars differ only in their TickMarks editor type:
        /// HTickMarksValueEditor here, VTickMarksValueEditor for VTrackBar.
        /// </summary>
        private void RegisterHTrackBar()
        {
            builder.AddCustomAttributes(typeof(HTrackBar),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("FlowDirection"));

            // TickMarks is the only property this method adds; every other track-bar editor comes
            // from the shared lists.
            addCustomAttribute(typeof(HTrackBar), "TickMarks", typeof(HTickMarksValueEditor));
        }

        /// <summary>
        /// InkPicture registers its ink-specific editors here. It gets TextSize from
        /// SetTextSizeEditor although no other font method lists it, and its numeric ink sizes and
        /// InkTransparency are set in SetMiscPositiveNumberEditor.
        /// </summary>
        private void RegisterInkPicture()
        {
            builder.AddCustomAttributes(typeof(InkPicture),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("BackColor"));

            // Each of the five settings PenTip, CollectionMode, EditMode, PictureSizeMode and
            // Status gets a value editor type used for that one property only.
            addCustomAttribute(typeof(InkPicture), "PenTip", typeof(InkPenTipValueEditor));
            addCustomAttribute(typeof(InkPicture), "CollectionMode", typeof(InkCollectionModeValueEditor));
            addCustomAttribute(typeof(InkPicture), "EditMode", typeof(InkPicEditModeValueEditor));
            addCustomAttribute(typeof(InkPicture), "PictureSizeMode", typeof(InkPicSizeModeValueEditor));
            addCustomAttribute(typeof(InkPicture), "Status", typeof(InkPicStatusValueEditor));
            // PictureFileName uses PictureFileBrowserPropertyValueEditor, which no other property
            // here uses.
            addCustomAttribute(typeof(InkPicture), "PictureFileName", typeof(PictureFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(InkPicture), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(InkPicture), "InkColor", typeof(BrushExtendedEditor));
            // EraserMode has its own editor, while EraserWidth only gets PositiveNumberEditor in
            // the numeric step.
            addCustomAttribute(typeof(InkPicture), "EraserMode", typeof(EraserModeValueEditor));
        }

        /// <summary>
        /// Line defaults to FlowDirection and shares LineStyleValueEditor with Oval, Rectangle and
        /// RoundRectangle. Its coordinates are BeginX, BeginY, EndX and EndY, and
        /// SetXYWidthHeightEditor adds editors to those names instead of X and Y.
        /// </summary>
        private void RegisterLine()
        {
            builder.AddCustomAttributes(typeof(Line),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("FlowDirection"));

            addCustomAttribute(typeof(Line), "LineStyle", typeof(LineStyleValueEditor));
            addCustomAttribute(typeof(Line), "LineColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// Besides its Items editor, ItemsDialogPropertyValueEditor_LB, and its two colors, ListBox
        /// takes all its editors from the shared methods.
        /// </summary>
        private void RegisterListBox()
        {
            builder.AddCustomAttributes(typeof(ListBox),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            addCustomAttribute(typeof(ListBox), "Items", typeof(ItemsDialogPropertyValueEditor_LB));
            addCustomAttribute(typeof(ListBox), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(ListBox), "BackColor", typeof(BrushExtendedEditor));
        }

        private void RegisterListBoxItem()
        {
            builder.AddCustomAttributes(typeof(ListBoxItem),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// ListView registers three image sets, Large, Small and State, each with a name, mask
        /// color, width and height. Names share PictureListDialogPropertyValueEditor, colors
        /// BrushExtendedEditor and sizes PictureWidthHeightValueEditor, so the three sets are
        /// edited the same way.
        /// </summary>
        private void RegisterListView()
        {
            builder.AddCustomAttributes(typeof(ListView),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            addCustomAttribute(typeof(ListView), "Items", typeof(ItemsAndIndexDialogPropertyValueEditor_LV));
            // PBView has its own editor type; SortType uses PBGRSortTypeValueEditor, which
            // TreeView also uses for its SortType.
            addCustomAttribute(typeof(ListView), "PBView", typeof(ListViewViewValueEditor));
            addCustomAttribute(typeof(ListView), "SortType", typeof(PBGRSortTypeValueEditor));
            addCustomAttribute(typeof(ListView), "LargePictureName", typeof(PictureListDialogPropertyValueEditor));
            addCustomAttribute(typeof(ListView), "SmallPictureName", typeof(PictureListDialogPropertyValueEditor));
            addCustomAttribute(typeof(ListView), "StatePictureName", typeof(PictureListDialogPropertyValueEditor));
            addCustomAttribute(typeof(ListView), "LargePictureMaskColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(ListView), "SmallPictureMaskColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(ListView), "StatePictureMaskColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(ListView), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(ListView), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(ListView), "LargePictureWidth", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(ListView), "LargePictureHeight", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(ListView), "SmallPictureWidth", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(ListView), "SmallPictureHeight", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(ListView), "StatePictureWidth", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(ListView), "StatePictureHeight", typeof(PictureWidthHeightValueEditor));
        }

        private void RegisterListViewItem()
        {
            builder.AddCustomAttributes(typeof(ListViewItem),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// MonthCalendar's week-start property is PBFirstDayOfWeek, not FirstDayOfWeek as on
        /// DatePicker, though both use WeekDayValueEditor. MaxSelectCount and ScrollRate get editor
        /// types used nowhere else in this class.
        /// </summary>
        private void RegisterMonthCalendar()
        {
            builder.AddCustomAttributes(typeof(MonthCalendar),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            addCustomAttribute(typeof(MonthCalendar), "MaxSelectCount", typeof(MaxSelectCountEditor));
            addCustomAttribute(typeof(MonthCalendar), "PBFirstDayOfWeek", typeof(WeekDayValueEditor));
            addCustomAttribute(typeof(MonthCalendar), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(MonthCalendar), "TitleTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(MonthCalendar), "TrailingTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(MonthCalendar), "TitleTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(MonthCalendar), "TitleTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(MonthCalendar), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(MonthCalendar), "MonthBackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(MonthCalendar), "TitleBackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(MonthCalendar), "ScrollRate", typeof(ScrollRateEditor));
        }

        /// <summary>
        /// MultiLineEdit registers alignment, case, two colors and Text. Its Limit gets
        /// PositiveNumberEditor later in the numeric step.
        /// </summary>
        private void RegisterMultiLineEdit()
        {
            builder.AddCustomAttributes(typeof(MultiLineEdit),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            addCustomAttribute(typeof(MultiLineEdit), "Alignment", typeof(ShortAlignmentValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), "TextCase", typeof(TextCaseValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(MultiLineEdit), "BackColor", typeof(BrushExtendedEditor));
            // MultiLineEdit, StaticHyperLink and StaticText are the only types given
            // TextPropertyValueEditor for Text; SingleLineEdit's Text has no editor registered
            // here.
            addCustomAttribute(typeof(MultiLineEdit), "Text", typeof(TextPropertyValueEditor));
        }

        /// <summary>
        /// PBTag is the default property of the four types registered from here through
        /// RegisterOmEmbeddedControl, and of Toolbar and ToolbarButton. None of these types appears
        /// in any editor list, so they get no value editors.
        /// </summary>
        private void RegisterOleCustomControl()
        {
            builder.AddCustomAttributes(typeof(OleCustomControl),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("PBTag"));
        }

        /// <summary>
        /// Adds the same two attributes as RegisterOleCustomControl, this time on OmControl.
        /// </summary>
        private void RegisterOmControl()
        {
            builder.AddCustomAttributes(typeof(OmControl),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("PBTag"));
        }

        private void RegisterOmCustomControl()
        {
            builder.AddCustomAttributes(typeof(OmCustomControl),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("PBTag"));
        }

        private void RegisterOmEmbeddedControl()
        {
            builder.AddCustomAttributes(typeof(OmEmbeddedControl),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("PBTag"));
        }

        /// <summary>
        /// Oval, Rectangle and RoundRectangle get the same four shape editors: LineStyle,
        /// FillColor, FillPattern and LineColor. Oval and Rectangle default to FillColor and
        /// RoundRectangle to CornerHeight, and LineThickness gets PositiveNumberEditor in the
        /// numeric step.
        /// </summary>
        private void RegisterOval()
        {
            builder.AddCustomAttributes(typeof(Oval),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("FillColor"));

            addCustomAttribute(typeof(Oval), "LineStyle", typeof(LineStyleValueEditor));
            addCustomAttribute(typeof(Oval), "FillColor", typeof(BrushExtendedEditor));
            // FillPatternValueEditor is also given to the FillPattern property of StaticText and
            // StaticHyperLink.
            addCustomAttribute(typeof(Oval), "FillPattern", typeof(FillPatternValueEditor));
            addCustomAttribute(typeof(Oval), "LineColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// Picture defaults to Border, like DataWindow and PictureHyperLink.
        /// </summary>
        private void RegisterPicture()
        {
            builder.AddCustomAttributes(typeof(Picture),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Border"));

            // PictureComboFileBrowserEditor is shared by PictureName on Picture, PictureButton,
            // TabPage and UserObject. The list and tree controls use
            // PictureListDialogPropertyValueEditor for their picture names instead.
            addCustomAttribute(typeof(Picture), "PictureName", typeof(PictureComboFileBrowserEditor));
            addCustomAttribute(typeof(Picture), "PictureMaskColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// PictureButton defaults to Cancel like CommandButton and has two picture names that share
        /// one editor. It is absent from the AccessibleRole and BorderStyle lists and from every
        /// font list.
        /// </summary>
        private void RegisterPictureButton()
        {
            builder.AddCustomAttributes(typeof(PictureButton),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Cancel"));

            addCustomAttribute(typeof(PictureButton), "PictureName", typeof(PictureComboFileBrowserEditor));
            addCustomAttribute(typeof(PictureButton), "DisabledName", typeof(PictureComboFileBrowserEditor));
            // VTextAlign and HTextAlign have separate editor types, both used only by
            // PictureButton.
            addCustomAttribute(typeof(PictureButton), "VTextAlign", typeof(VTextAlignValueEditor));
            addCustomAttribute(typeof(PictureButton), "HTextAlign", typeof(HTextAlignValueEditor));
            addCustomAttribute(typeof(PictureButton), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(PictureButton), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(PictureButton), "PictureMaskColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// PictureHyperLink adds no editors of its own. Unlike StaticHyperLink, it gets
        /// AccessibleRole from the shared methods, and it gets no Text or color editors.
        /// </summary>
        private void RegisterPictureHyperLink()
        {
            builder.AddCustomAttributes(typeof(PictureHyperLink),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Border"));
        }

        /// <summary>
        /// PictureListBox uses the same picture-name, mask-color and picture-size editors as
        /// DropDownPictureListBox. The shared methods give it border, flow direction, pointer, tab
        /// order and position editors but no font editors.
        /// </summary>
        private void RegisterPictureListBox()
        {
            builder.AddCustomAttributes(typeof(PictureListBox),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            // Items uses ItemsAndIndexDialogPropertyValueEditor_PLB, while DropDownPictureListBox
            // and ListView use their own _DDPLB and _LV types.
            addCustomAttribute(typeof(PictureListBox), "Items", typeof(ItemsAndIndexDialogPropertyValueEditor_PLB));
            addCustomAttribute(typeof(PictureListBox), "PictureName", typeof(PictureListDialogPropertyValueEditor));
            addCustomAttribute(typeof(PictureListBox), "PictureMaskColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(PictureListBox), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(PictureListBox), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(PictureListBox), "PictureWidth", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(PictureListBox), "PictureHeight", typeof(PictureWidthHeightValueEditor));
        }

        private void RegisterPictureListBoxItem()
        {
            builder.AddCustomAttributes(typeof(PictureListBoxItem),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// RadioButton mirrors CheckBox: it has Automatic as its default property, the same two
        /// color editors, and the same shared editors, including the short BorderStyle editor.
        /// </summary>
        private void RegisterRadioButton()
        {
            builder.AddCustomAttributes(typeof(RadioButton),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Automatic"));

            addCustomAttribute(typeof(RadioButton), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(RadioButton), "BackColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// Registers the same attributes as RegisterOval, on Rectangle.
        /// </summary>
        private void RegisterRectangle()
        {
            builder.AddCustomAttributes(typeof(Rectangle),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("FillColor"));

            addCustomAttribute(typeof(Rectangle), "LineStyle", typeof(LineStyleValueEditor));
            addCustomAttribute(typeof(Rectangle), "FillColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(Rectangle), "FillPattern", typeof(FillPatternValueEditor));
            addCustomAttribute(typeof(Rectangle), "LineColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// RichTextEdit's Alignment is the only property given AlignmentValueEditor; the other
        /// alignment properties here use ShortAlignmentValueEditor. InputFieldBackColor is its
        /// extra color property.
        /// </summary>
        private void RegisterRichTextEdit()
        {
            builder.AddCustomAttributes(typeof(RichTextEdit),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            addCustomAttribute(typeof(RichTextEdit), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(RichTextEdit), "InputFieldBackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(RichTextEdit), "Alignment", typeof(AlignmentValueEditor));
        }

        /// <summary>
        /// RoundRectangle defaults to CornerHeight. CornerHeight and CornerWidth get
        /// PositiveNumberEditor in the numeric step, along with LineThickness.
        /// </summary>
        private void RegisterRoundRectangle()
        {
            builder.AddCustomAttributes(typeof(RoundRectangle),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("CornerHeight"));

            addCustomAttribute(typeof(RoundRectangle), "LineStyle", typeof(LineStyleValueEditor));
            addCustomAttribute(typeof(RoundRectangle), "FillColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(RoundRectangle), "FillPattern", typeof(FillPatternValueEditor));
            addCustomAttribute(typeof(RoundRectangle), "LineColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// SingleLineEdit registers TextCase and two colors. Unlike MultiLineEdit, it gets no Text
        /// or Alignment editor, and its Limit is handled in the numeric step.
        /// </summary>
        private void RegisterSingleLineEdit()
        {
            builder.AddCustomAttributes(typeof(SingleLineEdit),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            addCustomAttribute(typeof(SingleLineEdit), "TextCase", typeof(TextCaseValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(SingleLineEdit), "BackColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// StaticHyperLink registers the same six editors as StaticText, but the shared lists
        /// differ: StaticHyperLink gets no AccessibleRole and no font editors, while StaticText
        /// gets both.
        /// </summary>
        private void RegisterStaticHyperLink()
        {
            builder.AddCustomAttributes(typeof(StaticHyperLink),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Alignment"));

            addCustomAttribute(typeof(StaticHyperLink), "FillPattern", typeof(FillPatternValueEditor));
            addCustomAttribute(typeof(StaticHyperLink), "BorderColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(StaticHyperLink), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(StaticHyperLink), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(StaticHyperLink), "Alignment", typeof(ShortAlignmentValueEditor));
            addCustomAttribute(typeof(StaticHyperLink), "Text", typeof(TextPropertyValueEditor));
        }

        /// <summary>
        /// StaticText defaults to Alignment, which gets ShortAlignmentValueEditor; BorderColor and
        /// FillPattern sit next to the usual text and background colors.
        /// </summary>
        private void RegisterStaticText()
        {
            builder.AddCustomAttributes(typeof(StaticText),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Alignment"));

            addCustomAttribute(typeof(StaticText), "FillPattern", typeof(FillPatternValueEditor));
            addCustomAttribute(typeof(StaticText), "BorderColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(StaticText), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(StaticText), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(StaticText), "Alignment", typeof(ShortAlignmentValueEditor));
            addCustomAttribute(typeof(StaticText), "Text", typeof(TextPropertyValueEditor));
        }

        /// <summary>
        /// Tab defaults to Alignment, and its SelectedTab gets PositiveNumberEditor later. Tab is
        /// in every font list but has no BorderStyle editor.
        /// </summary>
        private void RegisterTab()
        {
            builder.AddCustomAttributes(typeof(Tab),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Alignment"));

            addCustomAttribute(typeof(Tab), "Alignment", typeof(ShortAlignmentValueEditor));
            // TabPosition uses TabPositionValueEditor, registered for Tab alone.
            addCustomAttribute(typeof(Tab), "TabPosition", typeof(TabPositionValueEditor));
            addCustomAttribute(typeof(Tab), "BackColor", typeof(BrushExtendedEditor));
            // Items on Tab uses TabPagesDialogPropertyValueEditor rather than one of the list-item
            // editor types.
            addCustomAttribute(typeof(Tab), "Items", typeof(TabPagesDialogPropertyValueEditor));
        }

        /// <summary>
        /// TabPage and UserObject register the same five editors. TabPage is shown in the toolbox
        /// and, apart from FlowDirection, Pointer and the scrolling units in the numeric step,
        /// takes no shared editors.
        /// </summary>
        private void RegisterTabPage()
        {
            builder.AddCustomAttributes(typeof(TabPage),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("BackColor"));

            addCustomAttribute(typeof(TabPage), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(TabPage), "TabBackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(TabPage), "TabTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(TabPage), "PictureMaskColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(TabPage), "PictureName", typeof(PictureComboFileBrowserEditor));
        }

        /// <summary>
        /// Toolbar and ToolbarButton are hidden from the toolbox but still default to PBTag, while
        /// ToolbarComboBoxItem below gets the toolbox flag alone.
        /// </summary>
        private void RegisterToolbar()
        {
            builder.AddCustomAttributes(typeof(Toolbar),
                new st.ToolboxBrowsableAttribute(false),
                new System.ComponentModel.DefaultPropertyAttribute("PBTag"));
        }

        private void RegisterToolbarButton()
        {
            builder.AddCustomAttributes(typeof(ToolbarButton),
                new st.ToolboxBrowsableAttribute(false),
                new System.ComponentModel.DefaultPropertyAttribute("PBTag"));
        }

        private void RegisterToolbarComboBoxItem()
        {
            builder.AddCustomAttributes(typeof(ToolbarComboBoxItem),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// TreeView has two image sets, normal and State, each with name, mask color, width and
        /// height editors, plus SortType shared with ListView. Indent gets PositiveNumberEditor in
        /// the numeric step.
        /// </summary>
        private void RegisterTreeView()
        {
            builder.AddCustomAttributes(typeof(TreeView),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("Accelerator"));

            addCustomAttribute(typeof(TreeView), "SortType", typeof(PBGRSortTypeValueEditor));
            addCustomAttribute(typeof(TreeView), "PictureName", typeof(PictureListDialogPropertyValueEditor));
            addCustomAttribute(typeof(TreeView), "StatePictureName", typeof(PictureListDialogPropertyValueEditor));
            addCustomAttribute(typeof(TreeView), "PictureMaskColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(TreeView), "StatePictureMaskColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(TreeView), "TextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(TreeView), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(TreeView), "PictureWidth", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(TreeView), "PictureHeight", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(TreeView), "StatePictureWidth", typeof(PictureWidthHeightValueEditor));
            addCustomAttribute(typeof(TreeView), "StatePictureHeight", typeof(PictureWidthHeightValueEditor));
        }

        private void RegisterTreeViewItem()
        {
            builder.AddCustomAttributes(typeof(TreeViewItem),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// UserObject gets the same five editors as TabPage, but far more shared ones, including
        /// AccessibleRole, BorderStyle, DragIcon, TabOrder and the position editors.
        /// </summary>
        private void RegisterUserObject()
        {
            builder.AddCustomAttributes(typeof(UserObject),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("BackColor"));

            addCustomAttribute(typeof(UserObject), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(UserObject), "TabBackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(UserObject), "TabTextColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(UserObject), "PictureMaskColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(UserObject), "PictureName", typeof(PictureComboFileBrowserEditor));
        }

        private void RegisterNonVisualUserObject()
        {
            builder.AddCustomAttributes(typeof(NonVisualUserObject),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// Mirrors RegisterHProgressBar, and the vertical bar is in the same shared lists as the
        /// horizontal one.
        /// </summary>
        private void RegisterVProgressBar()
        {
            builder.AddCustomAttributes(typeof(VProgressBar),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("FlowDirection"));
        }

        private void RegisterVScrollBar()
        {
            builder.AddCustomAttributes(typeof(VScrollBar),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("FlowDirection"));
        }

        /// <summary>
        /// Same as RegisterHTrackBar, except for the vertical tick-mark editor type.
        /// </summary>
        private void RegisterVTrackBar()
        {
            builder.AddCustomAttributes(typeof(VTrackBar),
                new st.ToolboxBrowsableAttribute(true),
                new System.ComponentModel.DefaultPropertyAttribute("FlowDirection"));

            addCustomAttribute(typeof(VTrackBar), "TickMarks", typeof(VTickMarksValueEditor));
        }

        /// <summary>
        /// Window is hidden from the toolbox and defaults to AnimationTime. The numeric step later
        /// adds scrolling units, toolbar geometry and Transparency to the editors registered here.
        /// </summary>
        private void RegisterWindow()
        {
            builder.AddCustomAttributes(typeof(Window),
                new st.ToolboxBrowsableAttribute(false),
                new System.ComponentModel.DefaultPropertyAttribute("AnimationTime"));

            // ToolbarAlignment uses PBToolbarValueEditor, registered for Window only.
            addCustomAttribute(typeof(Window), "ToolbarAlignment", typeof(PBToolbarValueEditor));
            // PBIcon reuses IconFileBrowserPropertyValueEditor, the type SetDragIconEditor gives
            // to DragIcon on the controls.
            addCustomAttribute(typeof(Window), "PBIcon", typeof(IconFileBrowserPropertyValueEditor));
            // The close and open animations get separate editor types, one for each property.
            addCustomAttribute(typeof(Window), "CloseAnimation", typeof(WindowCloseAnimationStyleValueEditor));
            addCustomAttribute(typeof(Window), "OpenAnimation", typeof(WindowOpenAnimationStyleValueEditor));
            addCustomAttribute(typeof(Window), "PBWindowState", typeof(WindowStateValueEditor));
            addCustomAttribute(typeof(Window), "WindowType", typeof(WindowTypeValueEditor));
            // MenuName uses MenuListDialogPropertyValueEditor, which is given to no other property
            // here.
            addCustomAttribute(typeof(Window), "MenuName", typeof(MenuListDialogPropertyValueEditor));
            addCustomAttribute(typeof(Window), "BackColor", typeof(BrushExtendedEditor));
            addCustomAttribute(typeof(Window), "AnimationTime", typeof(AnimationTimePropertyValueEditor));
        }

        private void RegisterWindowTab()
        {
            builder.AddCustomAttributes(typeof(WindowTab),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// MDIClient is hidden from the toolbox but still gets a BackColor editor here and a
        /// FlowDirection editor from the shared list.
        /// </summary>
        private void RegisterMDIClient()
        {
            builder.AddCustomAttributes(typeof(MDIClient),
                new st.ToolboxBrowsableAttribute(false));

            addCustomAttribute(typeof(MDIClient), "BackColor", typeof(BrushExtendedEditor));
        }

        /// <summary>
        /// MenuItem, Menu and ContextMenu each get only the hidden-toolbox flag and appear in no
        /// editor list.
        /// </summary>
        private void RegisterMenuItem()
        {
            builder.AddCustomAttributes(typeof(MenuItem),
                new st.ToolboxBrowsableAttribute(false));
        }

        private void RegisterMenu()
        {
            builder.AddCustomAttributes(typeof(Menu),
                new st.ToolboxBrowsableAttribute(false));
        }

        private void RegisterContextMenu()
        {
            builder.AddCustomAttributes(typeof(ContextMenu),
                new st.ToolboxBrowsableAttribute(false));
        }

        /// <summary>
        /// Wraps the editor type in the attribute returned by
        /// PropertyValueEditor.CreateEditorAttribute and adds it to the named property of
        /// controlType. The property is named by string, so this helper does not check that the
        /// name exists on the type. Every value editor in this class is added through this helper.
        /// </summary>
        private void addCustomAttribute(System.Type controlType, string property, System.Type editorType)
        {
            builder.AddCustomAttributes(controlType, property, new System.Attribute[]{
                se.PropertyValueEditor.CreateEditorAttribute(editorType)});
        }

        /// <summary>
        /// Gives AcceleratorPropertyValueEditor to the named property on the edit, list, calendar
        /// and tree controls listed; the getter calls it once, with "Accelerator".
        /// </summary>
        private void SetAcceleratorEditor(string propertyName)
        {
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(AcceleratorPropertyValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(AcceleratorPropertyValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(AcceleratorPropertyValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(AcceleratorPropertyValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(AcceleratorPropertyValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(AcceleratorPropertyValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(AcceleratorPropertyValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(AcceleratorPropertyValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(AcceleratorPropertyValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(AcceleratorPropertyValueEditor));
        }

        /// <summary>
        /// Attaches AccessibleRoleValueEditor to the listed controls and Window. The shapes,
        /// PictureButton, StaticHyperLink, PictureListBox, TabPage, MDIClient and the item types
        /// are not in the list.
        /// </summary>
        private void SetAssessibleRoleEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(DataWindow), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(HProgressBar), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(HScrollBar), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(HTrackBar), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(InkPicture), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(Picture), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(PictureHyperLink), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(UserObject), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(VProgressBar), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(VScrollBar), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(VTrackBar), propertyName, typeof(AccessibleRoleValueEditor));
            addCustomAttribute(typeof(Window), propertyName, typeof(AccessibleRoleValueEditor));
        }

        /// <summary>
        /// Covers only CheckBox, GroupBox and RadioButton. It is called after SetBorderStyleEditor
        /// with the same name, but since neither list contains a type from the other, the order of
        /// the two calls does not change which type gets which editor.
        /// </summary>
        private void SetBorderStyleShortEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(BorderStyleShortPropertyValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(BorderStyleShortPropertyValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(BorderStyleShortPropertyValueEditor));
        }

        /// <summary>
        /// CommandButton, PictureButton, Tab, the progress, scroll and track bars, the shapes and
        /// Window are in neither BorderStyle list, so they get no BorderStyle editor.
        /// </summary>
        private void SetBorderStyleEditor(string propertyName)
        {
            addCustomAttribute(typeof(DataWindow), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(InkPicture), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(Picture), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(PictureHyperLink), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(PictureListBox), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(StaticHyperLink), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(BorderStyleValueEditor));
            addCustomAttribute(typeof(UserObject), propertyName, typeof(BorderStyleValueEditor));
        }

        /// <summary>
        /// Window, TabPage, the shapes and MDIClient are left out of this list, so DragIcon gets no
        /// editor on them.
        /// </summary>
        private void SetDragIconEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(DataWindow), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(HProgressBar), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(HScrollBar), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(HTrackBar), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(InkPicture), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(Picture), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(PictureButton), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(PictureHyperLink), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(StaticHyperLink), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(UserObject), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(VProgressBar), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(VScrollBar), propertyName, typeof(IconFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(VTrackBar), propertyName, typeof(IconFileBrowserPropertyValueEditor));
        }

        /// <summary>
        /// DatePicker gets both the passed name and the fixed "CalendarFontName"; every other type
        /// gets only the passed name. The charset, family, pitch and weight methods use the same
        /// types as this one, and SetTextSizeEditor adds InkPicture.
        /// </summary>
        private void SetFaceNameEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(FaceNamePropertyValueEditor));
            // This line and the next both add to DatePicker: first the fixed calendar face name,
            // then the passed name.
            addCustomAttribute(typeof(DatePicker), "CalendarFontName", typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(FaceNamePropertyValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(FaceNamePropertyValueEditor));
        }

        /// <summary>
        /// Lists the shapes, MDIClient, TabPage and Window as well as the controls. The item, Ole,
        /// Om, toolbar, menu, WindowTab and NonVisualUserObject types are not listed.
        /// </summary>
        private void SetFlowDirectionEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(DataWindow), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(HProgressBar), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(HScrollBar), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(HTrackBar), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(InkPicture), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(Line), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(MDIClient), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(Oval), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(Picture), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(PictureButton), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(PictureHyperLink), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(PictureListBox), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(Rectangle), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(RoundRectangle), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(UserObject), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(StaticHyperLink), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(TabPage), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(VProgressBar), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(VScrollBar), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(VTrackBar), propertyName, typeof(FlowDirectionValueEditor));
            addCustomAttribute(typeof(Window), propertyName, typeof(FlowDirectionValueEditor));
        }

        /// <summary>
        /// Uses the same type list as SetFaceNameEditor. DatePicker's calendar entry here is
        /// "CalendarFontCharSet", with a capital S like the "FontCharSet" argument passed in.
        /// </summary>
        private void SetFontCharsetEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarFontCharSet", typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(FontCharsetValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(FontCharsetValueEditor));
        }

        /// <summary>
        /// DatePicker gets three entries here, "CalendarFontFamily", "FontFamily" and the passed
        /// "PBFontFamily", while every other listed type gets only the passed name.
        /// </summary>
        private void SetFontFamilyEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarFontFamily", typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(DatePicker), "FontFamily", typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(FontFamilyValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(FontFamilyValueEditor));
        }

        /// <summary>
        /// Adds "CalendarFontPitch" for DatePicker next to the passed name, following the pattern
        /// of the face-name and charset methods.
        /// </summary>
        private void SetFontPitchEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarFontPitch", typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(FontPitchValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(FontPitchValueEditor));
        }

        /// <summary>
        /// Most properties here get PositiveNumberEditor. The progress-bar positions get
        /// PositiveNumberToUShortEditor, and InkTransparency, Transparency and AnimationTime get
        /// their own editor types.
        /// </summary>
        private void SetMiscPositiveNumberEditor()
        {
            // LineThickness gets PositiveNumberEditor on all four shape types.
            addCustomAttribute(typeof(Line), "LineThickness", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Oval), "LineThickness", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Rectangle), "LineThickness", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(RoundRectangle), "LineThickness", typeof(PositiveNumberEditor));
            // CornerHeight and CornerWidth are set only on RoundRectangle; CornerHeight is also
            // its default property.
            addCustomAttribute(typeof(RoundRectangle), "CornerHeight", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(RoundRectangle), "CornerWidth", typeof(PositiveNumberEditor));
            // Limit is given to SingleLineEdit, MultiLineEdit, DropDownListBox and
            // DropDownPictureListBox, but not to EditMask.
            addCustomAttribute(typeof(SingleLineEdit), "Limit", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(MultiLineEdit), "Limit", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(HProgressBar), "MinPosition", typeof(PositiveNumberToUShortEditor));
            addCustomAttribute(typeof(VProgressBar), "MinPosition", typeof(PositiveNumberToUShortEditor));
            addCustomAttribute(typeof(HProgressBar), "MaxPosition", typeof(PositiveNumberToUShortEditor));
            addCustomAttribute(typeof(VProgressBar), "MaxPosition", typeof(PositiveNumberToUShortEditor));
            addCustomAttribute(typeof(HProgressBar), "Position", typeof(PositiveNumberToUShortEditor));
            addCustomAttribute(typeof(VProgressBar), "Position", typeof(PositiveNumberToUShortEditor));
            addCustomAttribute(typeof(DropDownListBox), "Limit", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), "Limit", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(TreeView), "Indent", typeof(PositiveNumberEditor));
            // SelectedTab on Tab uses the same PositiveNumberEditor as the counts and sizes around
            // it.
            addCustomAttribute(typeof(Tab), "SelectedTab", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(InkPicture), "EraserWidth", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(InkPicture), "InkHeight", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(InkPicture), "InkWidth", typeof(PositiveNumberEditor));
            // InkTransparency uses InkTransparencyEditor rather than PositiveNumberEditor, and
            // Window's Transparency below uses TransparencyEditor, a separate type.
            addCustomAttribute(typeof(InkPicture), "InkTransparency", typeof(InkTransparencyEditor));
            // UserObject, TabPage and Window share four scrolling-unit properties, UnitsPerLine,
            // UnitsPerColumn, ColumnsPerPage and LinesPerPage, all with PositiveNumberEditor.
            addCustomAttribute(typeof(UserObject), "UnitsPerLine", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(UserObject), "UnitsPerColumn", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(UserObject), "ColumnsPerPage", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(UserObject), "LinesPerPage", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(TabPage), "UnitsPerLine", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(TabPage), "UnitsPerColumn", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(TabPage), "ColumnsPerPage", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(TabPage), "LinesPerPage", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Window), "UnitsPerLine", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Window), "UnitsPerColumn", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Window), "ColumnsPerPage", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Window), "LinesPerPage", typeof(PositiveNumberEditor));
            // Window's toolbar position and size use PositiveNumberEditor, not
            // PositiveWidthHeightXYEditor, which is used for X, Y and size on the controls.
            addCustomAttribute(typeof(Window), "ToolbarX", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Window), "ToolbarY", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Window), "ToolbarWidth", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Window), "ToolbarHeight", typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Window), "Transparency", typeof(TransparencyEditor));
            addCustomAttribute(typeof(Window), "AnimationTime", typeof(AnimationTimeEditor));
        }

        /// <summary>
        /// Gives PointerFileBrowserPropertyValueEditor to Pointer on the listed controls plus
        /// TabPage and Window; DataWindow, the shapes and MDIClient are not listed.
        /// </summary>
        private void SetPointerEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(HProgressBar), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(HScrollBar), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(HTrackBar), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(InkPicture), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(Picture), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(PictureButton), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(PictureHyperLink), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(PictureListBox), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(StaticHyperLink), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(UserObject), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(TabPage), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(VProgressBar), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(VScrollBar), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(VTrackBar), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
            addCustomAttribute(typeof(Window), propertyName, typeof(PointerFileBrowserPropertyValueEditor));
        }

        /// <summary>
        /// TabOrder uses the generic PositiveNumberEditor; the shapes, TabPage, Window and
        /// MDIClient are not listed.
        /// </summary>
        private void SetTabOrderEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(DataWindow), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(HProgressBar), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(HScrollBar), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(HTrackBar), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(InkPicture), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Picture), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(PictureButton), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(PictureHyperLink), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(PictureListBox), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(UserObject), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(StaticHyperLink), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(VProgressBar), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(VScrollBar), propertyName, typeof(PositiveNumberEditor));
            addCustomAttribute(typeof(VTrackBar), propertyName, typeof(PositiveNumberEditor));
        }

        /// <summary>
        /// Uses the same types as the face-name list plus InkPicture, and DatePicker also gets
        /// "CalendarTextSize".
        /// </summary>
        private void SetTextSizeEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarTextSize", typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(InkPicture), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(TextSizePropertyValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(TextSizePropertyValueEditor));
        }

        /// <summary>
        /// The passed name is used for every type except DatePicker, which gets only the fixed
        /// names "PBFontWeight" and "CalendarFontWeight", so DatePicker gets no editor on the
        /// passed "Weight".
        /// </summary>
        private void SetWeightEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(DatePicker), "PBFontWeight", typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(DatePicker), "CalendarFontWeight", typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(FontWeightPropertyValueEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(FontWeightPropertyValueEditor));
        }

        /// <summary>
        /// Gives PositiveWidthHeightXYEditor to the passed name on the listed controls and Window;
        /// TabPage and MDIClient are not in the list.
        /// </summary>
        private void SetXYWidthHeightEditor(string propertyName)
        {
            addCustomAttribute(typeof(CheckBox), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(DataWindow), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(DropDownListBox), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(DatePicker), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(DropDownPictureListBox), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(EditMask), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(GroupBox), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(HProgressBar), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(HScrollBar), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(HTrackBar), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(CommandButton), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(InkPicture), propertyName, typeof(PositiveWidthHeightXYEditor));
            // These four lines ignore propertyName and add the same Line entries on every call, so
            // the four calls in the getter add each of them four times.
            addCustomAttribute(typeof(Line), "BeginX", typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(Line), "BeginY", typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(Line), "EndX", typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(Line), "EndY", typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(ListBox), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(ListView), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(MonthCalendar), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(MultiLineEdit), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(Oval), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(Picture), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(PictureButton), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(PictureHyperLink), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(PictureListBox), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(RadioButton), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(Rectangle), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(RoundRectangle), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(RichTextEdit), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(UserObject), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(StaticHyperLink), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(SingleLineEdit), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(StaticText), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(Tab), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(TreeView), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(VProgressBar), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(VScrollBar), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(VTrackBar), propertyName, typeof(PositiveWidthHeightXYEditor));
            addCustomAttribute(typeof(Window), propertyName, typeof(PositiveWidthHeightXYEditor));
        }
    }
}
