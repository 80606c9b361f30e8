/*
 * Builds the design-time attribute table that the WPF designer framework reads to decide which
 * features, property categories and visible properties each control type gets. The AttributeTable
 * getter is the single entry point: it first checks the host process name, then fills the shared
 * builder field by calling the per-control Register methods, adds cross-cutting FlowDirection and
 * FontSize adjustments, and finally turns the builder into a table. Class-level features are
 * attached directly with AddCustomAttributes, while property-level changes go through AddCallback
 * lambdas that the builder runs later, when metadata for that type is requested.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Metadata;
using Sybase.EvmeLin.WPF.Controls.VisualStudio.Design.Properties;
using System.ComponentModel;
using System.Windows.Markup;

using System.Diagnostics;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    internal class Metadata: IProvideAttributeTable
    {
        /// <summary>
        /// Holds every registration made by the getter and the helper methods; it lives as long as
        /// this Metadata instance, so registrations from one getter call are still present on the
        /// next.
        /// </summary>
        private AttributeTableBuilder builder = new AttributeTableBuilder();

        // AttributeTable implemented by the IProvideAttributeTable interface
        public AttributeTable AttributeTable
        {
            // Returns the finished table in one of two ways: an early CreateTable on the builder
            // as it stands when the host check fails, or a full pass of registrations followed by
            // CreateTable. A type ends up with attributes from several places here, for example
            // RichTextEdit gets features in RegisterRichTextEdit, a category callback there,
            // another callback below, plus FlowDirection and FontSize callbacks.
            get
            {
                // The process name decides whether any design-time metadata is registered at all;
                // the comparison ignores case, so both "PB..." and "pb..." match.
                Process currentProcess = Process.GetCurrentProcess();
                if( !( currentProcess.ProcessName.StartsWith( "pb", StringComparison.OrdinalIgnoreCase ) ||
                       currentProcess.ProcessName.StartsWith( "im", StringComparison.OrdinalIgnoreCase ) ) )
                {
                    // Reached when the name starts with neither prefix; on a first call nothing
                    // has been added to builder yet, so the table it creates holds no attributes.
                    return builder.CreateTable();
                }

                // Each Register method only adds attributes to builder; none of them reads the
                // table, so the table exists only once CreateTable runs at the end of the getter.
                RegisterCheckBox();
                RegisterCommandButton();
                RegisterDataWindow();
                RegisterDatePicker();
                RegisterDropDownListBox();
                RegisterEditMask();
                RegisterGroupBox();
                RegisterHProgressBar();
                RegisterHScrollBar();
                RegisterHTrackBar();
                RegisterInkPicture();
                RegisterLine();
                RegisterListBox();
                RegisterListView();
                RegisterMonthCalendar();
                RegisterMultiLineEdit();
                RegisterOleControl();
                RegisterOleCustomControl();
                RegisterOmControl();
                RegisterOmCustomControl();
                RegisterOmEmbeddedControl();
                RegisterOval();
                RegisterPanels();
                RegisterPicture();
                RegisterPictureButton();
                RegisterRadioButton();
                RegisterRectangle();
                RegisterRichTextEdit();
                RegisterRoundRectangle();
                RegisterSingleLineEdit();
                RegisterStaticText();
                RegisterTab();
                RegisterTabPage();
                RegisterToolbar();
                RegisterToolbarButton();
                RegisterTreeView();
                RegisterUserObject();
                RegisterVProgressBar();
                RegisterVScrollBar();
                RegisterVTrackBar();
                RegisterWindow();
                RegisterMDIClient();
                RegisterMenuItem();
                RegisterMenu();
                RegisterContextMenu();

                // Attached at the FrameworkElement level rather than to one control, so this
                // ControlDefaults feature sits alongside the per-type Defaults features such as
                // CheckBoxDefaults added in the Register methods.
                builder.AddCustomAttributes( typeof( FrameworkElement ), new FeatureAttribute( typeof( ControlDefaults ) ) );

                // .Net controls + adjustments
                builder.AddCallback( typeof( Control ), callbackBuilder =>
                {
                    // Using the dependency property's Name (TabIndex) keeps the hidden member in
                    // step with the WPF property instead of a hand-typed string.
                    callbackBuilder.AddCustomAttributes( Control.TabIndexProperty.Name, BrowsableAttribute.No );
                } );

                // These member names are plain strings, so the compiler does not check them
                // against the DataWindow type; a renamed property would simply stop being hidden.
                builder.AddCallback( typeof( DataWindow ), callbackBuilder =>
                {
                    // BrowsableAttribute.No keeps the property out of the designer's property grid
                    // without changing the control itself.
                    callbackBuilder.AddCustomAttributes( "ControlMenu", BrowsableAttribute.No );
                    callbackBuilder.AddCustomAttributes( "MinBox", BrowsableAttribute.No );
                    callbackBuilder.AddCustomAttributes( "MaxBox", BrowsableAttribute.No );
                    callbackBuilder.AddCustomAttributes( "Icon", BrowsableAttribute.No );
                    callbackBuilder.AddCustomAttributes( "HSplitScroll", BrowsableAttribute.No );
                    callbackBuilder.AddCustomAttributes( "Title", BrowsableAttribute.No );
                    callbackBuilder.AddCustomAttributes( "TitleBar", BrowsableAttribute.No );
                } );

                // CommandButton and PictureButton get the same treatment below: their Action
                // property is hidden from the property grid.
                builder.AddCallback( typeof( CommandButton ), callbackBuilder =>
                {
                    callbackBuilder.AddCustomAttributes( "Action", BrowsableAttribute.No );
                } );

                builder.AddCallback( typeof( PictureButton ), callbackBuilder =>
                {
                    callbackBuilder.AddCustomAttributes( "Action", BrowsableAttribute.No );
                } );

                builder.AddCallback( typeof( RichTextEdit ), callbackBuilder =>
                {
                    // This callback is separate from the one in RegisterRichTextEdit; the builder
                    // keeps both, so InputFieldBackColor joins the same document category as the
                    // members listed there.
                    callbackBuilder.AddCustomAttributes( "InputFieldBackColor",
                                                         new CategoryAttribute( Resources.PBDocumentCategory ) );
                } );

                // FlowDirection
                AddFlowDirection( typeof( Window ) );
                // Each AddFlowDirection call registers one more callback for the given type; the
                // list moves FlowDirection into the general category for these controls, shapes
                // and menu types.
                AddFlowDirection( typeof( CheckBox ) );
                AddFlowDirection( typeof( CommandButton ) );                
                AddFlowDirection( typeof( DataWindow ) );
                AddFlowDirection( typeof( DatePicker ) );
                AddFlowDirection( typeof( DropDownListBox ) );
                AddFlowDirection( typeof( DropDownPictureListBox ) );
                AddFlowDirection( typeof( EditMask ) );
                AddFlowDirection( typeof( GroupBox ) );
                AddFlowDirection( typeof( HProgressBar ) );
                AddFlowDirection( typeof( HScrollBar ) );
                AddFlowDirection( typeof( HTrackBar ) );
                AddFlowDirection( typeof( InkPicture ) );
                AddFlowDirection( typeof( Line ) );
                AddFlowDirection( typeof( ListBox ) );
                AddFlowDirection( typeof( ListView ) );
                AddFlowDirection( typeof( MonthCalendar ) );
                AddFlowDirection( typeof( MultiLineEdit ) );
                AddFlowDirection( typeof( Oval ) );
                AddFlowDirection( typeof( Picture ) );
                AddFlowDirection( typeof( PictureButton ) );
                AddFlowDirection( typeof( PictureHyperLink ) );
                AddFlowDirection( typeof( PictureListBox ) );
                AddFlowDirection( typeof( RadioButton ) );
                AddFlowDirection( typeof( Rectangle ) );
                AddFlowDirection( typeof( RichTextEdit ) );
                AddFlowDirection( typeof( RoundRectangle ) );
                AddFlowDirection( typeof( SingleLineEdit ) );
                AddFlowDirection( typeof( StaticHyperLink ) );
                AddFlowDirection( typeof( StaticText ) );
                AddFlowDirection( typeof( Tab ) );
                AddFlowDirection( typeof( TabPage ) );
                AddFlowDirection( typeof( Toolbar ) );
                AddFlowDirection( typeof( ToolbarButton ) );
                AddFlowDirection( typeof( TreeView ) );
                AddFlowDirection( typeof( UserObject ) );
                AddFlowDirection( typeof( VProgressBar ) );
                AddFlowDirection( typeof( VScrollBar ) );
                AddFlowDirection( typeof( VTrackBar ) );
                AddFlowDirection( typeof( MenuItem ) );
                AddFlowDirection( typeof( Menu ) );
                AddFlowDirection( typeof( ContextMenu ) );
                AddFlowDirection( typeof( MDIClient ) );
                AddFlowDirection( typeof( CheckBox ) );
                AddFlowDirection( typeof( Window ) );
                AddFlowDirection( typeof( CheckBox ) );
                AddFlowDirection( typeof( Window ) );

                // Hide properties
                HideFontSize( typeof( CheckBox ) );
                // Each HideFontSize call registers a callback that hides FontSize for that type;
                // shapes, buttons like PictureButton and the menu types are not in this list, so
                // they keep FontSize visible.
                HideFontSize( typeof( CommandButton ) );
                HideFontSize( typeof( DataWindow ) );
                HideFontSize( typeof( DatePicker ) );
                HideFontSize( typeof( DropDownListBox ) );
                HideFontSize( typeof( EditMask ) );
                HideFontSize( typeof( GroupBox ) );
                HideFontSize( typeof( HProgressBar ) );
                HideFontSize( typeof( HScrollBar ) );
                HideFontSize( typeof( HTrackBar ) );
                HideFontSize( typeof( InkPicture ) );
                HideFontSize( typeof( ListBox ) );
                HideFontSize( typeof( ListView ) );
                HideFontSize( typeof( MonthCalendar ) );
                HideFontSize( typeof( MultiLineEdit ) );
                HideFontSize( typeof( Picture ) );
                HideFontSize( typeof( RadioButton ) );
                HideFontSize( typeof( RichTextEdit ) );
                HideFontSize( typeof( SingleLineEdit ) );
                HideFontSize( typeof( StaticText ) );
                HideFontSize( typeof( Tab ) );
                HideFontSize( typeof( TreeView ) );
                HideFontSize( typeof( UserObject ) );
                HideFontSize( typeof( VProgressBar ) );
                HideFontSize( typeof( VScrollBar ) );
                HideFontSize( typeof( VTrackBar ) );
                HideFontSize( typeof( Window ) );

                // Called after all registrations, so the returned table includes the features,
                // callbacks and property tweaks added above.
                return builder.CreateTable();
            }
        }

        /// <summary>
        /// Shared helper used by the getter's FlowDirection list; it only registers a callback, so
        /// the lambda runs later when the designer asks for that type's metadata.
        /// </summary>
        private void AddFlowDirection( Type type )
        {
            builder.AddCallback( type, callbackBuilder =>
            {
                // The category text comes from the resource file, so the grid group name follows
                // the localized Resources.PBGeneralCategory value.
                callbackBuilder.AddCustomAttributes( FrameworkElement.FlowDirectionProperty.Name,
                                                     new CategoryAttribute( Resources.PBGeneralCategory ) );
            } );
        }
        /// <summary>
        /// Counterpart of AddFlowDirection that hides a property instead of recategorizing it; it
        /// uses Control.FontSizeProperty's name rather than a literal string.
        /// </summary>
        private void HideFontSize( Type type )
        {
            builder.AddCallback( type, callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( Control.FontSizeProperty.Name, BrowsableAttribute.No );
            } );
        }

        private void RegisterCheckBox()
        {
            // CheckBox gets the full set of in-place editing features (task, menu provider,
            // adorner) plus its own defaults, the design-mode value provider and the tab adorner
            // provider.
            builder.AddCustomAttributes( typeof(CheckBox),
                                         new FeatureAttribute( typeof(CheckBoxDefaults) ),
                                         new FeatureAttribute( typeof(ControlsInplaceTask) ),
                                         new FeatureAttribute( typeof(ControlsInplaceMenuProvider) ),
                                         new FeatureAttribute( typeof(ControlsInplaceAdorner) ),
                                         new FeatureAttribute( typeof(PbDesignModeValueProvider) ),
                                         new FeatureAttribute( typeof(TabAdornerProvider) ) );
        }

        private void RegisterCommandButton()
        {
            // Same in-place editing and design-mode features as CheckBox, but without a
            // CommandButton-specific defaults feature.
            builder.AddCustomAttributes( typeof( CommandButton ),
                                         new FeatureAttribute( typeof( ControlsInplaceTask ) ),
                                         new FeatureAttribute( typeof( ControlsInplaceMenuProvider ) ),
                                         new FeatureAttribute( typeof( ControlsInplaceAdorner ) ),
                                         new FeatureAttribute( typeof( PbDesignModeValueProvider ) ),
                                         new FeatureAttribute( typeof( TabAdornerProvider ) ) );
        }

        private void RegisterDataWindow()
        {
            // DataWindow has no in-place editing features; instead it adds its own context menu
            // provider next to the design-mode value and tab adorner providers.
            builder.AddCustomAttributes( typeof( DataWindow ),
                                         new FeatureAttribute( typeof( PbDesignModeValueProvider ) ),
                                         new FeatureAttribute( typeof( TabAdornerProvider ) ),
                                         new FeatureAttribute( typeof( DataWindowMenuProvider ) ) );
        }

        private void RegisterDatePicker()
        {
            builder.AddCustomAttributes( typeof( DatePicker ),
                                         new FeatureAttribute( typeof( PbDesignModeValueProvider ) ),
                                         new FeatureAttribute( typeof( TabAdornerProvider ) ) );

            // The Items member is hidden for DatePicker, while the list controls below place their
            // Items in the general category instead.
            builder.AddCallback( typeof( DatePicker ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "Items", BrowsableAttribute.No );
            } );
        }

        private void RegisterDropDownListBox()
        {
            builder.AddCustomAttributes( typeof(DropDownListBox), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                         new FeatureAttribute(typeof(TabAdornerProvider)));

            // Gives Items a category so it appears under the general group in the property grid
            // alongside FlowDirection.
            builder.AddCallback( typeof( DropDownListBox ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "Items",
                                                         new CategoryAttribute( Resources.PBGeneralCategory ) );
            } );
        }

        private void RegisterEditMask()
        {
            // EditMask shares the in-place editing feature set used by the text-style controls.
            builder.AddCustomAttributes( typeof(EditMask), 
                                         new FeatureAttribute(typeof(ControlsInplaceTask)),
                                         new FeatureAttribute(typeof(ControlsInplaceMenuProvider)),
                                         new FeatureAttribute(typeof(ControlsInplaceAdorner)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                         new FeatureAttribute(typeof(TabAdornerProvider)));

            // Two separate callbacks for one type are both kept by the builder; together they hide
            // TabOrder and TabStop.
            builder.AddCallback( typeof( EditMask ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "TabOrder", BrowsableAttribute.No );
            } );

            builder.AddCallback( typeof( EditMask ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "TabStop", BrowsableAttribute.No );
            } );
        }

        private void RegisterGroupBox()
        {
            // GroupBox receives the same five features as SingleLineEdit and StaticText.
            builder.AddCustomAttributes( typeof(GroupBox), 
                                         new FeatureAttribute(typeof(ControlsInplaceTask)),
                                         new FeatureAttribute(typeof(ControlsInplaceMenuProvider)),
                                         new FeatureAttribute(typeof(ControlsInplaceAdorner)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                         new FeatureAttribute(typeof(TabAdornerProvider)));
        }

        private void RegisterHProgressBar()
        {
            // Progress and track bars get only the design-mode value and tab adorner providers;
            // the vertical variants below also carry a Defaults feature, the horizontal progress
            // and track bars here do not.
            builder.AddCustomAttributes( typeof(HProgressBar), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                         new FeatureAttribute(typeof(TabAdornerProvider)));
        }

        private void RegisterHScrollBar()
        {
            // HScrollBarDefaults is listed first, ahead of the two providers shared with most
            // other controls.
            builder.AddCustomAttributes( typeof(HScrollBar), 
                                         new FeatureAttribute(typeof(HScrollBarDefaults)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider))
                );
        }

        private void RegisterHTrackBar()
        {
            builder.AddCustomAttributes( typeof(HTrackBar), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider))
                );
        }

        private void RegisterInkPicture()
        {
            // InkPicture adds its own defaults feature to the common pair of providers.
            builder.AddCustomAttributes( typeof(InkPicture), 
                                         new FeatureAttribute(typeof(InkPictureDefaults)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                         new FeatureAttribute(typeof(TabAdornerProvider)));
        }

        private void RegisterLine()
        {
            // Shapes such as Line, Oval, Rectangle and RoundRectangle get only the design-mode
            // value provider, with no tab adorner.
            builder.AddCustomAttributes( typeof(Line), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterListBox()
        {
            // ListBox, like ListView and DropDownListBox, has its Items placed in the general
            // category by a callback.
            builder.AddCustomAttributes( typeof( ListBox ),
                                         new FeatureAttribute( typeof( PbDesignModeValueProvider ) ),
                                                  new FeatureAttribute(typeof(TabAdornerProvider)));

            builder.AddCallback( typeof( ListBox ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "Items",
                                                         new CategoryAttribute( Resources.PBGeneralCategory ) );
            } );

            // Hides TabStop for ListBox; the same hiding is registered for EditMask and
            // MultiLineEdit.
            builder.AddCallback( typeof( ListBox ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "TabStop", BrowsableAttribute.No );
            } );
        }

        private void RegisterListView()
        {
            // ListView gets the common pair of providers and, in the callback below, a general
            // category for Items.
            builder.AddCustomAttributes( typeof( ListView ),
                                         new FeatureAttribute( typeof( PbDesignModeValueProvider ) ),
                                         new FeatureAttribute( typeof( TabAdornerProvider ) ) );

            builder.AddCallback( typeof( ListView ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "Items",
                                                         new CategoryAttribute( Resources.PBGeneralCategory ) );
            } );
        }

        private void RegisterMonthCalendar()
        {
            builder.AddCustomAttributes( typeof(MonthCalendar), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                         new FeatureAttribute(typeof(TabAdornerProvider)));
        }

        private void RegisterMultiLineEdit()
        {
            // MultiLineEdit combines its defaults feature with the in-place editing features and
            // the two common providers.
            builder.AddCustomAttributes( typeof(MultiLineEdit), 
                                         new FeatureAttribute(typeof(MultiLineEditDefaults)),
                                         new FeatureAttribute(typeof(ControlsInplaceTask)),
                                         new FeatureAttribute(typeof(ControlsInplaceMenuProvider)),
                                         new FeatureAttribute(typeof(ControlsInplaceAdorner)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider)));

            builder.AddCallback( typeof( MultiLineEdit ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "TabStop", BrowsableAttribute.No );
            } );
        }

        private void RegisterOleControl()
        {
            // The OLE and Om control types below each get only the design-mode value provider.
            builder.AddCustomAttributes( typeof(OleControl), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterOleCustomControl()
        {
            builder.AddCustomAttributes( typeof(OleCustomControl), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterOmControl()
        {
            builder.AddCustomAttributes( typeof(OmControl), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterOmCustomControl()
        {
            builder.AddCustomAttributes( typeof(OmCustomControl), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterOmEmbeddedControl()
        {
            builder.AddCustomAttributes( typeof(OmEmbeddedControl), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterOval()
        {
            // Oval follows the same single-feature pattern as Line.
            builder.AddCustomAttributes( typeof(Oval), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterPanels()
        {
            builder.AddCustomAttributes( typeof(Panel));
        }

        private void RegisterPicture()
        {
            // Picture gets the common pair of providers but no in-place editing features.
            builder.AddCustomAttributes( typeof(Picture), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider)));
        }

        private void RegisterPictureButton()
        {
            // PictureButton gets only its defaults feature here; its hidden Action property is set
            // up in the getter.
            builder.AddCustomAttributes( typeof(PictureButton), 
                                         new FeatureAttribute(typeof(PictureButtonDefaults))
                );
        }

        private void RegisterRadioButton()
        {
            // RadioButton mirrors CheckBox: its own defaults, the in-place editing features and
            // the two common providers.
            builder.AddCustomAttributes( typeof(RadioButton), 
                                         new FeatureAttribute(typeof(RadioButtonDefaults)),
                                         new FeatureAttribute(typeof(ControlsInplaceTask)),
                                         new FeatureAttribute(typeof(ControlsInplaceMenuProvider)),
                                         new FeatureAttribute(typeof(ControlsInplaceAdorner)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider))
                );
        }

        private void RegisterRectangle()
        {
            // Rectangle gets the design-mode value provider only, the same as the other shapes.
            builder.AddCustomAttributes( typeof(Rectangle), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider))
                );
        }

        private void RegisterRichTextEdit()
        {
            builder.AddCustomAttributes( typeof(RichTextEdit), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider)));

            // Groups the document-related RichTextEdit members under Resources.PBDocumentCategory;
            // the getter adds InputFieldBackColor to the same group.
            builder.AddCallback( typeof( RichTextEdit ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "DocumentName",
                                                         new CategoryAttribute( Resources.PBDocumentCategory ) );

                callbackBuilder.AddCustomAttributes( "StatusBar",
                                                         new CategoryAttribute( Resources.PBDocumentCategory ) );

                callbackBuilder.AddCustomAttributes( "ToolBar",
                                                         new CategoryAttribute( Resources.PBDocumentCategory ) );
                
                callbackBuilder.AddCustomAttributes( "HeaderFooter",
                                                         new CategoryAttribute( Resources.PBDocumentCategory ) );

                callbackBuilder.AddCustomAttributes( "PopMenu",
                                                         new CategoryAttribute( Resources.PBDocumentCategory ) );

                callbackBuilder.AddCustomAttributes( "InputFieldNamesVisible",
                                                         new CategoryAttribute( Resources.PBDocumentCategory ) );
                
            } );
        }

        private void RegisterRoundRectangle()
        {
            // RoundRectangle is registered like the other shapes.
            builder.AddCustomAttributes( typeof(RoundRectangle), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterSingleLineEdit()
        {
            // SingleLineEdit and StaticText below carry the same five features as GroupBox.
            builder.AddCustomAttributes( typeof(SingleLineEdit), 
                                         new FeatureAttribute(typeof(ControlsInplaceTask)),
                                         new FeatureAttribute(typeof(ControlsInplaceMenuProvider)),
                                         new FeatureAttribute(typeof(ControlsInplaceAdorner)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider)));
        }

        private void RegisterStaticText()
        {
            builder.AddCustomAttributes( typeof(StaticText), 
                                         new FeatureAttribute(typeof(ControlsInplaceTask)),
                                         new FeatureAttribute(typeof(ControlsInplaceMenuProvider)),
                                         new FeatureAttribute(typeof(ControlsInplaceAdorner)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider)));
        }

        private void RegisterTab()
        {
            // Tab carries the menu provider for adding tab pages, shared with TabPage, plus the
            // two common providers.
            builder.AddCustomAttributes( typeof(Tab),
                                         new FeatureAttribute(typeof(AddUOTabPageMenuProvider)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                         new FeatureAttribute(typeof(TabAdornerProvider)));

            // Both attributes go onto the same Items member: it is moved into the general category
            // and shown in the grid under the display name "TabPages".
            builder.AddCallback( typeof( Tab ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "Items",
                                                         new CategoryAttribute( Resources.PBGeneralCategory ) );
                callbackBuilder.AddCustomAttributes( "Items",
                                                         new DisplayNameAttribute("TabPages"));
            } );

        }

        private void RegisterTabPage()
        {
            // TabPage combines the tab-page menu providers with the in-place editing features, but
            // has no tab adorner provider of its own.
            builder.AddCustomAttributes( typeof(TabPage), 
                                         new FeatureAttribute(typeof(AddUOTabPageMenuProvider)),
                                         new FeatureAttribute(typeof(TabPageTabOrderMenuProvider)),
                                         new FeatureAttribute(typeof(ControlsInplaceTask)),
                                         new FeatureAttribute(typeof(ControlsInplaceMenuProvider)),
                                         new FeatureAttribute(typeof(ControlsInplaceAdorner)),
                                                  new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterToolbar()
        {
            // Toolbar and ToolbarButton each get only the design-mode value provider.
            builder.AddCustomAttributes( typeof(Toolbar), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterToolbarButton()
        {
            builder.AddCustomAttributes( typeof(ToolbarButton), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterTreeView()
        {
            // TreeView gets the common pair of providers and, unlike the list controls, no Items
            // callback.
            builder.AddCustomAttributes( typeof(TreeView), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider)));
        }

        private void RegisterUserObject()
        {
            // UserObject carries the diagnostics menu provider that Window also has, alongside the
            // tab adorner and design-mode value providers.
            builder.AddCustomAttributes( typeof(UserObject), 
                                                  new FeatureAttribute(typeof(TabAdornerProvider)),
                                         new FeatureAttribute(typeof(DiagnosticsMenuProvider)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));

            // These four members are hidden from the property grid for UserObject; all four are
            // named by string and are not checked by the compiler.
            builder.AddCallback( typeof( UserObject ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "UnitsPerColumn", BrowsableAttribute.No );
                callbackBuilder.AddCustomAttributes( "UnitsPerLine", BrowsableAttribute.No );
                callbackBuilder.AddCustomAttributes( "ColumnsPerPage", BrowsableAttribute.No );
                callbackBuilder.AddCustomAttributes( "LinesPerPage", BrowsableAttribute.No );
            } );

        }

        private void RegisterVProgressBar()
        {
            // The vertical progress, scroll and track bars each add a Defaults feature in front of
            // the two common providers.
            builder.AddCustomAttributes( typeof(VProgressBar), 
                                         new FeatureAttribute(typeof(VProgressBarDefaults)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider)));
        }

        private void RegisterVScrollBar()
        {
            builder.AddCustomAttributes( typeof(VScrollBar), 
                                         new FeatureAttribute(typeof(VScrollBarDefaults)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider))
                );
        }

        private void RegisterVTrackBar()
        {
            builder.AddCustomAttributes( typeof(VTrackBar), 
                                         new FeatureAttribute(typeof(VTrackBarDefaults)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)),
                                                  new FeatureAttribute(typeof(TabAdornerProvider))
                );
        }

        private void RegisterWindow()
        {
            // Window gets the diagnostics menu provider and the design-mode value provider, but no
            // tab adorner provider.
            builder.AddCustomAttributes( typeof(Window),
                                                 new FeatureAttribute(typeof(DiagnosticsMenuProvider)),
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));

            // Hides Icon, Cursor and ContextMenu for Window; DataWindow hides its own Icon
            // separately in the getter.
            builder.AddCallback( typeof( Window ), callbackBuilder =>
            {
                callbackBuilder.AddCustomAttributes( "Icon", BrowsableAttribute.No );
                callbackBuilder.AddCustomAttributes( "Cursor", BrowsableAttribute.No );
                callbackBuilder.AddCustomAttributes( "ContextMenu", BrowsableAttribute.No );
            } );
        }

        private void RegisterMDIClient()
        {
            // MDIClient and MenuItem each get only the design-mode value provider.
            builder.AddCustomAttributes( typeof(MDIClient), 
                                                  new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterMenuItem()
        {
            builder.AddCustomAttributes( typeof(MenuItem), 
                                         new FeatureAttribute(typeof(PbDesignModeValueProvider)));
        }

        private void RegisterMenu()
        {
            builder.AddCustomAttributes( typeof(Menu) );
        }

        private void RegisterContextMenu()
        {
            builder.AddCustomAttributes( typeof(ContextMenu) );
        }
    }
}
