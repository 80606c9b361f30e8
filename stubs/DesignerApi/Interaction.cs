// Stand-in for the WPF designer host's API, namespace Microsoft.Windows.Design.Interaction: context menus,
// selection, tools and tasks, adorners and the designer view, as 010 uses them. The host shows and runs them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Model;

namespace Microsoft.Windows.Design.Interaction
{
    public abstract partial class MenuBase
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }

    public partial class MenuAction : MenuBase
    {
        public MenuAction(string displayName)
        {
            DisplayName = displayName;
            Visible = true;
            Enabled = true;
        }

        public event EventHandler<MenuActionEventArgs> Execute;

        public Uri ImageUri { get; set; }
        public bool Checkable { get; set; }
        public bool Checked { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }

        /// <summary>Called by the host when the user picks the action.</summary>
        public void OnExecute(MenuActionEventArgs args)
        {
            EventHandler<MenuActionEventArgs> handler = Execute;
            if (handler != null)
                handler(this, args);
        }
    }

    public partial class MenuGroup : MenuBase
    {
        private readonly ObservableCollection<MenuBase> items = new ObservableCollection<MenuBase>();

        public MenuGroup(string groupName)
        {
            Name = groupName;
        }

        public bool HasDropDown { get; set; }
        public ObservableCollection<MenuBase> Items { get { return items; } }
    }

    public partial class MenuActionEventArgs : EventArgs
    {
        public MenuActionEventArgs(EditingContext context)
        {
            Context = context;
        }

        public EditingContext Context { get; private set; }
        public Selection Selection { get { return Context.Items.GetValue<Selection>(); } }
    }

    public abstract partial class ContextMenuProvider : FeatureProvider
    {
        private readonly ObservableCollection<MenuBase> items = new ObservableCollection<MenuBase>();

        public event EventHandler<MenuActionEventArgs> UpdateItemStatus;

        public ObservableCollection<MenuBase> Items { get { return items; } }

        /// <summary>Called by the host before it shows the menu.</summary>
        public void OnUpdateItemStatus(MenuActionEventArgs args)
        {
            EventHandler<MenuActionEventArgs> handler = UpdateItemStatus;
            if (handler != null)
                handler(this, args);
        }
    }

    /// <summary>A context menu shown for the primary selection.</summary>
    public abstract partial class PrimarySelectionContextMenuProvider : ContextMenuProvider
    {
    }

    public partial class Selection : ContextItem
    {
        private readonly List<ModelItem> selectedObjects;

        public Selection()
            : this(Enumerable.Empty<ModelItem>())
        {
        }

        public Selection(params ModelItem[] selectedObjects)
            : this((IEnumerable<ModelItem>)selectedObjects)
        {
        }

        public Selection(IEnumerable<ModelItem> selectedObjects)
        {
            this.selectedObjects = new List<ModelItem>(selectedObjects);
        }

        public ModelItem PrimarySelection { get { return selectedObjects.FirstOrDefault(); } }
        public int SelectionCount { get { return selectedObjects.Count; } }
        public IEnumerable<ModelItem> SelectedObjects { get { return selectedObjects; } }
        public sealed override Type ItemType { get { return typeof(Selection); } }
    }

    /// <summary>The tool active on the design surface, with its tasks.</summary>
    public partial class Tool : ContextItem
    {
        private readonly ObservableCollection<Task> tasks = new ObservableCollection<Task>();

        public EditingContext Context { get; set; }
        public ObservableCollection<Task> Tasks { get { return tasks; } }
        public sealed override Type ItemType { get { return typeof(Tool); } }
    }

    public partial class SelectionTool : Tool
    {
    }

    /// <summary>The task that has the focus on the design surface.</summary>
    public partial class FocusedTask : ContextItem
    {
        public Task Task { get; set; }
        public sealed override Type ItemType { get { return typeof(FocusedTask); } }
    }

    /// <summary>Commands and gestures that a tool runs.</summary>
    public partial class Task
    {
        private readonly CommandBindingCollection commandBindings = new CommandBindingCollection();
        private readonly InputBindingCollection inputBindings = new InputBindingCollection();
        private readonly Collection<ToolCommandBinding> toolCommandBindings = new Collection<ToolCommandBinding>();

        public event EventHandler Completed;

        public string Description { get; set; }
        public CommandBindingCollection CommandBindings { get { return commandBindings; } }
        public InputBindingCollection InputBindings { get { return inputBindings; } }
        public Collection<ToolCommandBinding> ToolCommandBindings { get { return toolCommandBindings; } }

        /// <summary>Called by the host when the task (e.g. a drag from the toolbox) has finished.</summary>
        public void Complete()
        {
            EventHandler handler = Completed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }

    public partial class ToolCommand : RoutedCommand
    {
        public ToolCommand(string name)
            : base(name, typeof(ToolCommand))
        {
        }
    }

    public delegate void ExecutedToolEventHandler(object sender, ExecutedToolEventArgs e);

    public partial class ExecutedToolEventArgs : EventArgs
    {
        public ExecutedToolEventArgs(ToolCommand command, object parameter)
        {
            Command = command;
            Parameter = parameter;
        }

        public ToolCommand Command { get; private set; }
        public object Parameter { get; private set; }
    }

    public partial class ToolCommandBinding
    {
        public ToolCommandBinding(ToolCommand command, ExecutedToolEventHandler execute)
        {
            Command = command;
            Execute = execute;
        }

        public ToolCommand Command { get; private set; }
        public ExecutedToolEventHandler Execute { get; private set; }
    }

    /// <summary>The gesture a tool command came from; the host passes it as the command's parameter.</summary>
    public partial class GestureData
    {
        public GestureData(EditingContext context)
        {
            Context = context;
        }

        public EditingContext Context { get; private set; }

        public static GestureData FromEventArgs(ExecutedToolEventArgs e)
        {
            return (GestureData)e.Parameter;
        }
    }

    public static partial class SelectionCommands
    {
        public static readonly RoutedCommand SelectNext = new RoutedCommand("SelectNext", typeof(SelectionCommands));
        public static readonly RoutedCommand SelectPrevious = new RoutedCommand("SelectPrevious", typeof(SelectionCommands));
    }

    public abstract partial class TaskProvider : FeatureProvider
    {
        private readonly Collection<Task> tasks = new Collection<Task>();

        public Collection<Task> Tasks { get { return tasks; } }
        public EditingContext Context { get; set; }

        protected virtual void Activate(ModelItem item)
        {
        }
    }

    public abstract partial class PrimarySelectionTaskProvider : TaskProvider
    {
    }

    public abstract partial class AdornerProvider : FeatureProvider
    {
        private readonly Collection<UIElement> adorners = new Collection<UIElement>();

        public Collection<UIElement> Adorners { get { return adorners; } }
        public EditingContext Context { get; set; }

        public virtual bool IsToolSupported(Tool tool)
        {
            return true;
        }

        protected virtual void Activate(ModelItem item)
        {
        }

        protected virtual void Deactivate()
        {
        }
    }

    public abstract partial class PrimarySelectionAdornerProvider : AdornerProvider
    {
    }

    public enum AdornerStretch
    {
        None,
        Stretch
    }

    /// <summary>How an adorner is placed against the adorned element: (kind, factor, offset) terms.</summary>
    public partial class AdornerPlacementCollection : Collection<Tuple<string, double, double>>
    {
        /// <summary>
        /// These Position and Size methods only add a (kind, factor, offset) tuple to the
        /// collection in this stub. Nothing reads the tuples to place or size an adorner. In the
        /// designer, AdornerPanel arranges each adorner from its placements.
        /// </summary>
        public void PositionRelativeToAdornerHeight(double factor, double offset) { Add(Tuple.Create("PositionAdornerHeight", factor, offset)); }
        public void PositionRelativeToAdornerWidth(double factor, double offset) { Add(Tuple.Create("PositionAdornerWidth", factor, offset)); }
        public void PositionRelativeToContentWidth(double factor, double offset) { Add(Tuple.Create("PositionContentWidth", factor, offset)); }
        public void SizeRelativeToAdornerDesiredHeight(double factor, double offset) { Add(Tuple.Create("SizeAdornerDesiredHeight", factor, offset)); }
        public void SizeRelativeToAdornerDesiredWidth(double factor, double offset) { Add(Tuple.Create("SizeAdornerDesiredWidth", factor, offset)); }
        public void SizeRelativeToContentHeight(double factor, double offset) { Add(Tuple.Create("SizeContentHeight", factor, offset)); }
        public void SizeRelativeToContentWidth(double factor, double offset) { Add(Tuple.Create("SizeContentWidth", factor, offset)); }
    }

    /// <summary>The panel that holds adorners over an element of the design surface.</summary>
    public partial class AdornerPanel : Panel
    {
        /// <summary>
        /// This stub registers the attached properties and does no layout of its own: Placements,
        /// stretch and AdornerMargin are stored but never applied to the children. The designer's
        /// AdornerPanel measures and arranges adorners from these values.
        /// </summary>
        public static readonly DependencyProperty PlacementsProperty = DependencyProperty.RegisterAttached("Placements", typeof(AdornerPlacementCollection), typeof(AdornerPanel));
        public static readonly DependencyProperty HorizontalStretchProperty = DependencyProperty.RegisterAttached("HorizontalStretch", typeof(AdornerStretch), typeof(AdornerPanel));
        public static readonly DependencyProperty VerticalStretchProperty = DependencyProperty.RegisterAttached("VerticalStretch", typeof(AdornerStretch), typeof(AdornerPanel));
        public static readonly DependencyProperty AdornerMarginProperty = DependencyProperty.RegisterAttached("AdornerMargin", typeof(Thickness), typeof(AdornerPanel));

        public bool IsContentFocusable { get; set; }

        public static void SetPlacements(UIElement adorner, AdornerPlacementCollection placements) { adorner.SetValue(PlacementsProperty, placements); }
        public static void SetHorizontalStretch(UIElement adorner, AdornerStretch value) { adorner.SetValue(HorizontalStretchProperty, value); }
        public static void SetVerticalStretch(UIElement adorner, AdornerStretch value) { adorner.SetValue(VerticalStretchProperty, value); }
        public static void SetAdornerMargin(UIElement adorner, Thickness value) { adorner.SetValue(AdornerMarginProperty, value); }
    }

    /// <summary>The design surface; the host publishes it as a service of the context.</summary>
    public partial class DesignerView : Decorator
    {
        private readonly ObservableCollection<UIElement> adorners = new ObservableCollection<UIElement>();

        /// <summary>
        /// In this stub, adding an element to this collection only stores it, and nothing is drawn.
        /// In the designer, the elements in DesignerView.Adorners are shown over the design
        /// surface.
        /// </summary>
        public ObservableCollection<UIElement> Adorners { get { return adorners; } }

        public static DesignerView FromContext(EditingContext context)
        {
            return context.Services.GetService<DesignerView>();
        }
    }

    /// <summary>The designer's menu commands; 010 names the type (an alias) and calls none of them.</summary>
    public static partial class MenuCommands
    {
    }
}
