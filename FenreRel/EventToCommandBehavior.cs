/*
 * Bridges a view event to an ICommand. When attached, it looks up the event named by EventName on
 * the view's runtime type by reflection and subscribes one EventHandler delegate to it. On detach
 * it removes that same delegate. The behavior copies the view's BindingContext and follows its
 * changes, so a Command binding resolves against the view's own data. Each time the event fires,
 * its EventArgs are passed as the command parameter, first to CanExecute and then to Execute.
 */
using System.Reflection;
using System.Windows.Input;

namespace FenreRel;

/// <summary>
/// Runs Command when the attached view raises the event named by EventName.
/// </summary>
public class EventToCommandBehavior : Behavior<VisualElement>
{
    public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

    private VisualElement _view;
    private EventInfo _eventInfo;
    private Delegate _handler;

    public string EventName
    {
        get => (string)GetValue(EventNameProperty);
        set => SetValue(EventNameProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    protected override void OnAttachedTo(VisualElement bindable)
    {
        base.OnAttachedTo(bindable);
        _view = bindable;
        // The behavior takes the view's binding context, so Command binds like the view's own bindings.
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnViewBindingContextChanged;
        // EventName must be set before the behavior is attached. The event is looked up only here,
        // so changing EventName later does not move the subscription.
        _eventInfo = bindable.GetType().GetRuntimeEvent(EventName);
        // The delegate is kept in _handler because RemoveEventHandler needs that same instance to
        // unsubscribe.
        _handler = new EventHandler(OnEvent);
        _eventInfo.AddEventHandler(bindable, _handler);
    }

    protected override void OnDetachingFrom(VisualElement bindable)
    {
        _eventInfo?.RemoveEventHandler(bindable, _handler);
        bindable.BindingContextChanged -= OnViewBindingContextChanged;
        _view = null;
        base.OnDetachingFrom(bindable);
    }

    private void OnViewBindingContextChanged(object sender, EventArgs e)
    {
        BindingContext = _view.BindingContext;
    }

    private void OnEvent(object sender, EventArgs e)
    {
        // Command is read when the event fires, so a binding that replaces it after attach takes
        // effect.
        if (Command != null && Command.CanExecute(e))
        {
            Command.Execute(e);
        }
    }
}
