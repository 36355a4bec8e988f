/*
 * Builds small contexts on new GameObjects and checks how the framework, stepped by the engine
 * loop, joins them. Bindings are mapped, posted and launched over engine steps. Signals run
 * command sequences with injected payloads. Mediators attach to buttons and detach when they are
 * destroyed. A cross-context signal reaches a second context started by a command. Test commands
 * write to a static log cleared per test, and HoldCommand stores itself in a static field so a
 * test can release or fail it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using CalsaLio.Strange;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>Contexts, signals, commands and mediators as the program joins them, hosted by the engine.</summary>
	public class StrangeTests : TestPrefs, IDisposable
	{
		private static readonly List<string> Log = new List<string>();
		private static HoldCommand held;
		private readonly List<GameObject> made = new List<GameObject>();

		public StrangeTests()
		{
			Log.Clear();
			held = null;
		}

		public new void Dispose()
		{
			made.ForEach(Object.Destroy);
			// One step lets the queued destroys take effect before the base class cleans up.
			EngineLoop.Step();
			base.Dispose();
		}

		[Fact]
		public void ContextIsMadeInAwakeThenMapsPostsAndLaunchesOnceInOrder()
		{
			GameObject root = Root<TestContextView>("context");

			// The context exists right after AddComponent, since its view makes it in Awake, but
			// no command has run yet.
			Assert.NotNull(HContext.GetContext<TestContext>());
			Assert.Empty(Log);

			// Two engine steps are needed before map, post and launch have all run, each once and
			// in that order.
			EngineLoop.Step();
			EngineLoop.Step();
			Assert.Equal(new[] { "map", "post", "launch" }, Log);

			Object.Destroy(root);
			EngineLoop.Step();
			Assert.Null(HContext.GetContext<TestContext>());
		}

		[Fact]
		public void SignalRunsItsSequenceWithPayloadHeldByRetainAndStoppedByFail()
		{
			Root<TestContextView>("context");
			EngineLoop.Step();
			Log.Clear();
			var signal = HContext.GetContext<TestContext>().injectionBinder.GetInstance<SequenceSignal>();

			signal.Dispatch("a", 1);
			// The sequence stops at HoldCommand, which calls Retain; FinishCommand, added by the
			// extending bind command, only runs once the held command is released.
			Assert.Equal(new[] { "check a", "hold 1" }, Log);
			held.Release();
			Assert.Equal(new[] { "check a", "hold 1", "finish a" }, Log);

			Log.Clear();
			signal.Dispatch("b", 2);
			// Failing the held command ends sequence b without finish; dispatching c with -1 makes
			// CheckCommand fail, so HoldCommand never runs for it.
			held.Fail();
			signal.Dispatch("c", -1);
			Assert.Equal(new[] { "check b", "hold 2", "check c" }, Log);
		}

		[Fact]
		public void ButtonsGetTheirMediatorInjectedRegisteredAndRemovedOnDestroy()
		{
			GameObject root = Root<TestContextView>("context");
			// The early button exists before the first step and is registered during mapping,
			// before post; the late one, made afterwards, is registered when it is added.
			HButton early = Child<HButton>(root, "early");
			EngineLoop.Step();
			HButton late = Child<HButton>(root, "late");

			early.MyButton.OnPointerClick(null);
			late.MyButton.OnPointerClick(null);
			Assert.Equal(new[] { "map", "enable injected", "register early", "post", "launch",
				"enable injected", "register late", "click early", "click late" }, Log);

			Log.Clear();
			Object.Destroy(early.gameObject);
			EngineLoop.Step();
			Assert.Equal(new[] { "remove early" }, Log);
			// Only the destroyed button's mediator is removed; the late button keeps its own.
			Assert.NotNull(late.GetComponent<TestButtonMediator>());
		}

		[Fact]
		public void SecondContextStartedByCommandSeesCrossContextSignal()
		{
			Root<SharingContextView>("core");
			GameObject second = Root<SecondContextView>("windows");
			// Clearing the private autoStartContext flag by reflection leaves the second context
			// waiting until StartSecondContextCommand starts it after the sharing context posts
			// its bindings.
			typeof(HContextView<SecondContext>).GetField("autoStartContext", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(second.GetComponent<SecondContextView>(), false);
			HButton button = Child<HButton>(second, "button");

			EngineLoop.Step();
			button.MyButton.OnPointerClick(null);

			// The click reaches RecordClickCommand bound in the sharing context because the signal
			// is a cross-context singleton; the second context binds no command for it.
			Assert.Equal(new[] { "enable injected", "register button", "click button" }, Log);
		}

		private GameObject Root<T>(string name) where T : Component
		{
			var go = new GameObject(name);
			made.Add(go);
			go.AddComponent<T>();
			return go;
		}

		private static T Child<T>(GameObject parent, string name) where T : Component
		{
			var go = new GameObject(name);
			go.transform.SetParent(parent.transform);
			return go.AddComponent<T>();
		}

		public class SequenceSignal : HSignal<string, int>
		{
		}

		public class ButtonClickedSignal : HSignal<string>
		{
		}

		public class TestContextView : HContextView<TestContext>
		{
		}

		public class TestContext : HContext
		{
			public TestContext(MonoBehaviour view) : base(view)
			{
			}

			protected override void mapBindings()
			{
				// The two bind commands run in sequence, so ExtendTestCommand finds the
				// SequenceSignal binding that BindTestCommand made.
				commandBinder.Bind<HMapContextBindingsSignal>().To<BindTestCommand>().To<ExtendTestCommand>().InSequence();
				commandBinder.Bind<HPostContextBindingsSignal>().To<PostCommand>();
				commandBinder.Bind<HLaunchContextSignal>().To<LaunchCommand>();
			}
		}

		public class BindTestCommand : HBindCommand
		{
			public override void Execute()
			{
				Log.Add("map");
				mediationBinder.BindView<HButton>().ToMediator<TestButtonMediator>();
				commandBinder.Bind<ButtonClickedSignal>().To<RecordClickCommand>();
				commandBinder.Bind<SequenceSignal>().To<CheckCommand>().To<HoldCommand>().InSequence();
			}
		}

		/// <summary>Extends an earlier bind command's signal binding, as the analytics bindings do.</summary>
		public class ExtendTestCommand : HBindCommand
		{
			public override void Execute()
			{
				commandBinder.GetBinding<SequenceSignal>().To<FinishCommand>();
			}
		}

		public class PostCommand : HCommand
		{
			[Inject]
			private SequenceSignal sequence { get; set; }

			public override void Execute()
			{
				// Logs post only when the injected signal is present, showing the bindings exist
				// by the time post-binding commands run.
				Log.Add(sequence != null ? "post" : "post without bindings");
			}
		}

		public class LaunchCommand : HCommand
		{
			public override void Execute()
			{
				Log.Add("launch");
			}
		}

		public class CheckCommand : HCommand
		{
			[Inject]
			private string word { get; set; }

			[Inject]
			private int number { get; set; }

			public override void Execute()
			{
				Log.Add("check " + word);
				if (number < 0)
				{
					Fail();
				}
			}
		}

		public class HoldCommand : HCommand
		{
			[Inject]
			private int number;

			public override void Execute()
			{
				Log.Add("hold " + number);
				// Retain keeps the sequence waiting; the instance goes into held so the test can
				// call Release or Fail on it.
				Retain();
				held = this;
			}
		}

		public class FinishCommand : HCommand
		{
			[Inject]
			private string word;

			public override void Execute()
			{
				Log.Add("finish " + word);
			}
		}

		public class RecordClickCommand : HCommand
		{
			[Inject]
			private string buttonName;

			public override void Execute()
			{
				Log.Add("click " + buttonName);
			}
		}

		public class TestButtonMediator : HButtonMediator<HButton>
		{
			[Inject]
			private ButtonClickedSignal clicked { get; set; }

			private void OnEnable()
			{
				// Logs whether injection had already happened when the component was enabled; the
				// expected logs require that it had.
				Log.Add(clicked != null ? "enable injected" : "enable before injection");
			}

			public override void OnRegister()
			{
				base.OnRegister();
				Log.Add("register " + name);
			}

			public override void OnRemove()
			{
				base.OnRemove();
				Log.Add("remove " + name);
			}

			protected override void OnClick()
			{
				clicked.Dispatch(name);
			}
		}

		public class SharingContextView : HContextView<SharingContext>
		{
		}

		/// <summary>Shares its signal with every context and starts the second one, as the core context does.</summary>
		public class SharingContext : HContext
		{
			public SharingContext(MonoBehaviour view) : base(view)
			{
			}

			protected override void mapBindings()
			{
				injectionBinder.Bind<ButtonClickedSignal>().ToSingleton().CrossContext();
				commandBinder.Bind<ButtonClickedSignal>().To<RecordClickCommand>();
				commandBinder.Bind<HPostContextBindingsSignal>().To<StartSecondContextCommand>();
			}
		}

		public class StartSecondContextCommand : HCommand
		{
			public override void Execute()
			{
				HContext.GetContext<SecondContext>().Start();
			}
		}

		public class SecondContextView : HContextView<SecondContext>
		{
		}

		public class SecondContext : HContext
		{
			public SecondContext(MonoBehaviour view) : base(view)
			{
			}

			protected override void mapBindings()
			{
				mediationBinder.BindView<HButton>().ToMediator<TestButtonMediator>();
			}
		}
	}
}
