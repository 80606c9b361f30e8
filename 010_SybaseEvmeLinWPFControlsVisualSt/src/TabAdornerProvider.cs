/*
 * Shows an editable red number above the top-right corner of each framework element while the tab
 * tool is active, and writes edits back to the element's TabOrder model property. Activate binds
 * the provider to one model item, adds the lazily built text box to the adorner panel and wires
 * its focus, mouse and key handlers; Deactivate unhooks them. On deactivation it also records
 * Deactivated for the document in TabOrderActivator.Modes, keyed by the root's Uid parsed as a
 * number, and clears the tab order scope. The feature connector reads both of these on its next
 * toggle.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Policies;
using Microsoft.Windows.Design.Services;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// Defines the tab order adorners shown on the controls in the designer.
    /// </summary>
    [UsesItemPolicy(typeof(AllFrameworkElementPolicy))]
    internal class TabAdornerProvider : AdornerProvider
    {
        /// <summary>
        /// Created on first access of Panel; the constructor registers it as this provider's only
        /// adorner.
        /// </summary>
        private AdornerPanel adornersPanel;
        private TextBox tabEditGlyph;
        /// <summary>
        /// The element being adorned, set in Activate and read by the key handler,
        /// GetCurrentTabOrder and Deactivate, so those rely on Activate having run first.
        /// </summary>
        private ModelItem adornedControlModel;
        private RadialGradientBrush focusBrush;

        public TabAdornerProvider()
        {
            var adorner = this.Panel;
            this.Adorners.Add(adorner);
        }

        /// <summary>
        /// Adorners from this provider appear only while a TabTool is the designer's current tool.
        /// </summary>
        public override bool IsToolSupported(Tool tool)
        {
            return (tool is TabTool);
        }

        protected override void Activate(ModelItem item)
        {
            this.adornedControlModel = item;
            this.Panel.Children.Add(this.TabEditGlyph);

            // A TabOrder of short.MaxValue is displayed as 0.
            short tabOrder = this.GetCurrentTabOrder();
            if (short.MaxValue == tabOrder)
            {
                tabOrder = 0;
            }
            this.TabEditGlyph.Text = tabOrder.ToString();
            // Handlers are attached per activation and removed in Deactivate, so
            // activate/deactivate cycles do not stack subscriptions on the reused text box.
            this.TabEditGlyph.GotFocus += this.OnGotFocus;
            this.TabEditGlyph.PreviewMouseLeftButtonUp += this.OnPreviewMouseLeftButtonUp;
            this.TabEditGlyph.KeyUp += this.OnKeyUp;
            this.TabEditGlyph.LostFocus += this.OnLostFocus;

            base.Activate(item);
        }

        protected override void Deactivate()
        {
            this.TabEditGlyph.GotFocus -= this.OnGotFocus;
            this.TabEditGlyph.PreviewMouseLeftButtonUp -= this.OnPreviewMouseLeftButtonUp;
            this.TabEditGlyph.KeyUp -= this.OnKeyUp;
            this.TabEditGlyph.LostFocus -= this.OnLostFocus;
            this.Panel.Children.Remove(this.TabEditGlyph);

            // uid(string) is the index of dataWindow, map the dataWindow when deactivating designer
            ModelProperty prop = this.adornedControlModel.Root.Properties.Find("Uid");
            // Without a Uid on the root there is no document key, so only the scope is cleared.
            // uint.Parse expects a decimal Uid: "3" becomes key 3.
            if (null != prop)
            {
                object val = prop.Value.GetCurrentValue();
                var uid = val as string;
                if (false == string.IsNullOrEmpty(uid))
                {
                    uint docCookie = uint.Parse(uid);
                    TabOrderActivator.Modes[docCookie] = TabOrderMode.Deactivated;
                }
            }
            // A null scope makes RedistributeTabOrder stop its parent walks at the document root.
            Context.Items.SetValue(new TabOrderScopeItem(null));

            base.Deactivate();
        }

        public AdornerPanel Panel
        {
            get
            {
                if (null == this.adornersPanel)
                {
                    this.adornersPanel = new AdornerPanel();
                    // Lets the text box inside the panel take keyboard focus, which TabTool relies
                    // on when it moves focus between glyphs.
                    this.adornersPanel.IsContentFocusable = true;
                }
                return this.adornersPanel;
            }
        }

        private TextBox TabEditGlyph
        {
            get
            {
                if (null == this.tabEditGlyph)
                {
                    this.tabEditGlyph = new TextBox();
                    this.tabEditGlyph.Width = 36;
                    this.tabEditGlyph.Height = 16;
                    // Five characters fit any non-negative short, such as 32767.
                    this.tabEditGlyph.MaxLength = 5;
                    this.tabEditGlyph.BorderThickness = new Thickness(0, 0, 0, 0);
                    this.tabEditGlyph.TextAlignment = TextAlignment.Center;
                    this.tabEditGlyph.Foreground = Brushes.Red;
                    this.tabEditGlyph.Background = Brushes.Transparent;
                    AdornerPlacementCollection placements = new AdornerPlacementCollection();
                    // Puts the glyph's left edge 36 units left of the control's right edge,
                    // matching its width, so it sits flush right. The height placement below
                    // shifts it up by its own height, so it sits above the control.
                    placements.PositionRelativeToContentWidth(1, -36);
                    placements.SizeRelativeToAdornerDesiredHeight(1, 0);
                    placements.SizeRelativeToAdornerDesiredWidth(1, 0);
                    placements.PositionRelativeToAdornerHeight(-1, 0);
                    AdornerPanel.SetPlacements(this.tabEditGlyph, placements);
                    AdornerPanel.SetHorizontalStretch(this.tabEditGlyph, AdornerStretch.Stretch);
                    AdornerPanel.SetVerticalStretch(this.tabEditGlyph, AdornerStretch.Stretch);
                }
                return this.tabEditGlyph;
            }
        }

        private RadialGradientBrush FocusBrush
        {
            get
            {
                if (null == this.focusBrush)
                {
                    this.focusBrush = new RadialGradientBrush();
                    this.focusBrush.GradientOrigin = new Point(.5, .5);
                    this.focusBrush.Center = new Point(.5, .5);
                    this.focusBrush.RadiusX = .5;
                    this.focusBrush.RadiusY = .5;
                    // Opaque red at the centre fades through decreasing alpha to fully transparent
                    // at the rim, giving a red glow behind the focused number.
                    this.focusBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0xFF, 0xFF, 0x00, 0x00), 0.0));
                    this.focusBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0x80, 0xFF, 0x00, 0x00), 0.5));
                    this.focusBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0x40, 0xFF, 0x00, 0x00), 0.75));
                    this.focusBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0x20, 0xFF, 0x00, 0x00), 0.85));
                    this.focusBrush.GradientStops.Add(new GradientStop(Color.FromArgb(0x00, 0xFF, 0x00, 0x00), 1.0));
                }
                return this.focusBrush;
            }
        }

        #region EventHandler for TabEditGlyph
        private void OnGotFocus(object sender, RoutedEventArgs args)
        {
            // While focused, the glyph uses the glow brush with blue text; OnLostFocus restores
            // the transparent background and red text.
            this.TabEditGlyph.Background = this.FocusBrush;
            this.TabEditGlyph.Foreground = Brushes.Blue;
        }

        private void OnPreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs args)
        {
            // Selecting everything on mouse-up lets the next typing replace the whole number.
            this.TabEditGlyph.SelectAll();
        }

        private void OnKeyUp(object sender, KeyEventArgs args)
        {
            // Validation runs on every key release. Text that does not parse as a short, such as
            // "", "abc" or "40000", is replaced with the stored order and nothing is written.
            short prevTabOrder = this.GetCurrentTabOrder();
            if (short.MaxValue == prevTabOrder)
            {
                prevTabOrder = 0;
            }
            short currTabOrder;
            try
            {
                currTabOrder = short.Parse(this.TabEditGlyph.Text);
            }
            catch
            {
                this.TabEditGlyph.Text = prevTabOrder.ToString();
                return;
            }
            // Leading zeros are stripped only from the display: "007" becomes "7" and "000"
            // becomes "0". The parsed value is unaffected.
            string text = this.TabEditGlyph.Text.TrimStart(new char[] { '0' });
            if ("" == text)
            {
                this.TabEditGlyph.Text = "0";
            }
            else if (this.TabEditGlyph.Text != text)
            {
                this.TabEditGlyph.Text = text;
            }
            // The model is written only when the value differs, so keys such as arrows that leave
            // the number unchanged add no model change.
            if (currTabOrder == prevTabOrder)
            {
                return;
            }
            ModelProperty tabOrderModelProperty = this.adornedControlModel.Properties["TabOrder"];
            tabOrderModelProperty.SetValue(currTabOrder);
        }

        private void OnLostFocus(object sender, RoutedEventArgs args)
        {
            this.TabEditGlyph.Background = Brushes.Transparent;
            this.TabEditGlyph.Foreground = Brushes.Red;
        }
        #endregion

        private short GetCurrentTabOrder()
        {
            // Unboxes the model's computed TabOrder, which must be a short. Callers map
            // short.MaxValue to 0 themselves.
            short tabOrder = (short)this.adornedControlModel.Properties["TabOrder"].ComputedValue;
            return tabOrder;
        }
    }
}
