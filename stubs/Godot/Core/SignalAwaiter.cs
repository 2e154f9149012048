// Stand-in for the Godot engine: awaiting a signal. Signals are the C# events of the stand-in's
// classes; the snake_case signal name ("timeout") names the event ("Timeout").
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Godot;

public interface IAwaiter<out TResult> : INotifyCompletion
{
    bool IsCompleted { get; }

    TResult GetResult();
}

public class SignalAwaiter : IAwaiter<Variant[]>
{
    private Action _continuation;
    private Variant[] _result;
    private readonly EventInfo _event;
    private readonly object _source;
    private Delegate _handler;

    public SignalAwaiter(GodotObject source, StringName signal, GodotObject target)
    {
        _source = source;
        _event = source.GetType().GetEvent(GodotObject.ToPascalCase(signal), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                 ?? throw new ArgumentException($"{source.GetType().Name} has no signal {signal}");

        // A handler of the event's own delegate type that hands its arguments to Complete.
        var invoke = _event.EventHandlerType!.GetMethod("Invoke")!;
        var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
        var arguments = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
        var call = Expression.Call(Expression.Constant(this), typeof(SignalAwaiter).GetMethod(nameof(Complete), BindingFlags.Instance | BindingFlags.NonPublic)!, arguments);
        _handler = Expression.Lambda(_event.EventHandlerType, call, parameters).Compile();
        _event.AddEventHandler(_source, _handler);
    }

    public bool IsCompleted => _result != null;

    public IAwaiter<Variant[]> GetAwaiter() => this;

    public Variant[] GetResult() => _result;

    public void OnCompleted(Action continuation) => _continuation = continuation;

    private void Complete(object[] arguments)
    {
        _event.RemoveEventHandler(_source, _handler);
        _result = arguments.Select(argument => Variant.From(argument)).ToArray();
        _continuation?.Invoke();
    }
}
