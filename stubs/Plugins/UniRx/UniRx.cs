// Stand-in for the UniRx plug-in: observables and disposables handed on to System.Reactive, ticked by the engine stand-in's frame loop.
using System;
using System.Collections.Generic;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.UI;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    /// <summary>
    /// What UniRx's factories and operators return. Take and Subscribe are members rather than extension methods, so
    /// a file that imports both System (where System.Reactive's Subscribe extension lives) and UniRx is not ambiguous.
    /// </summary>
    public class ObservableStream<T> : IObservable<T>
    {
        readonly IObservable<T> source;

        internal ObservableStream(IObservable<T> source) { this.source = source; }

        public IDisposable Subscribe(IObserver<T> observer) => source.Subscribe(observer);

        public IDisposable Subscribe(Action<T> onNext) => ObservableExtensions.Subscribe(source, onNext);

        public ObservableStream<T> Take(int count) => new ObservableStream<T>(Rx.Take(source, count));
    }

    public static class Observable
    {
        /// <summary>Ticks on each EngineHost.Frame after subscribing, counting 0, 1, 2, ... from the subscription.</summary>
        public static ObservableStream<long> EveryUpdate() =>
            new ObservableStream<long>(Rx.Create<long>(observer =>
            {
                long count = 0;
                bool stopped = false;
                Action tick = null;
                Action stop = () => { stopped = true; EngineHost.Frame -= tick; };
                tick = () =>
                {
                    if (stopped) return;
                    try { observer.OnNext(count++); }
                    catch (Exception e) { stop(); Debug.LogException(e); } // a throwing subscriber ends its subscription
                };
                EngineHost.Frame += tick;
                return Disposable.Create(stop);
            }));

        /// <summary>Ticks 0, 1, 2, ... once per period of the scheduler's time.</summary>
        public static ObservableStream<long> Interval(TimeSpan period, IScheduler scheduler) =>
            new ObservableStream<long>(Rx.Interval(period, scheduler));
    }

    public static class Scheduler
    {
        static readonly HistoricalScheduler ignoreTimeScale = new HistoricalScheduler();
        static double unscaledSeconds;

        static Scheduler()
        {
            EngineHost.Frame += () =>
            {
                unscaledSeconds += Time.unscaledDeltaTime;
                try { ignoreTimeScale.AdvanceTo(DateTimeOffset.MinValue + TimeSpan.FromTicks((long)Math.Round(unscaledSeconds * TimeSpan.TicksPerSecond))); }
                catch (Exception e)
                {
                    ignoreTimeScale.Stop(); // the throwing subscription ends; the clock goes on for the others
                    Debug.LogException(e);
                }
            };
        }

        /// <summary>Runs its work on the main thread, in the frame loop, on unscaled simulated time (Time.timeScale has no effect).</summary>
        public static IScheduler MainThreadIgnoreTimeScale => ignoreTimeScale;
    }

    public sealed class CompositeDisposable
    {
        readonly System.Reactive.Disposables.CompositeDisposable inner = new System.Reactive.Disposables.CompositeDisposable();

        public void Add(IDisposable item) => inner.Add(item);

        /// <summary>Disposes every item and empties the container, which stays usable.</summary>
        public void Clear() => inner.Clear();
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, CompositeDisposable container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
    }

    /// <summary>A value that tells its subscribers its current value at once and then every change.</summary>
    public class ReactiveProperty<T> : ObservableStream<T>
    {
        readonly BehaviorSubject<T> subject;

        public ReactiveProperty() : this(new BehaviorSubject<T>(default)) { }

        ReactiveProperty(BehaviorSubject<T> subject) : base(subject) { this.subject = subject; }

        public T Value
        {
            get => subject.Value;
            set { if (!EqualityComparer<T>.Default.Equals(subject.Value, value)) subject.OnNext(value); }
        }
    }

    public class StringReactiveProperty : ReactiveProperty<string> { }

    public class BoolReactiveProperty : ReactiveProperty<bool> { }

    public static class UnityUIExtensions
    {
        public static IDisposable SubscribeToText(this IObservable<string> source, Text text) =>
            ObservableExtensions.Subscribe(source, s => text.text = s);

        /// <summary>Each change of isOn, from a listener on toggle.onValueChanged.</summary>
        public static ObservableStream<bool> OnValueChangedAsObservable(this Toggle toggle) =>
            new ObservableStream<bool>(Rx.Create<bool>(observer =>
            {
                UnityEngine.Events.UnityAction<bool> listener = observer.OnNext;
                toggle.onValueChanged.AddListener(listener);
                return Disposable.Create(() => toggle.onValueChanged.RemoveListener(listener));
            }));
    }
}
