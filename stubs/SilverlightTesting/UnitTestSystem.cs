// Stand-in for Microsoft.Silverlight.Testing, the phone's on-device unit test framework: its test
// page runs every [TestClass] of the app's assembly and shows a line per test and the totals.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Microsoft.Silverlight.Testing
{
    /// <summary>Base of the test classes; an [Asynchronous] test ends when it calls EnqueueTestComplete.</summary>
    public class SilverlightTest
    {
        internal bool TestComplete;

        /// <summary>
        /// Sets the flag at once, whereas the framework queues completion behind any work already
        /// enqueued.
        /// </summary>
        public void EnqueueTestComplete()
        {
            TestComplete = true;
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class AsynchronousAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public sealed class TagAttribute : Attribute
    {
        public TagAttribute(string tag)
        {
            Tag = tag;
        }

        public string Tag { get; private set; }
    }

    public interface IMobileTestPage
    {
        /// <summary>Goes back within the test page; false when there is nowhere to go back to.</summary>
        bool NavigateBack();
    }

    public static class UnitTestSystem
    {
        /// <summary>The test page; its tests start on the UI thread once the caller returns.</summary>
        public static UIElement CreateTestPage()
        {
            var page = new TestPage();
            Deployment.Current.Dispatcher.BeginInvoke(page.Run);
            return page;
        }
    }

    internal class TestPage : StackPanel, IMobileTestPage
    {
        static readonly TimeSpan AsynchronousTimeout = TimeSpan.FromSeconds(5);
        readonly Queue<Func<bool>> steps = new Queue<Func<bool>>();
        int passed, failed;

        /// <summary>
        /// Always false in this stub, whereas the framework's test page gives true after going back
        /// within its own result views.
        /// </summary>
        public bool NavigateBack()
        {
            return false;
        }

        void Show(string text)
        {
            Children.Add(new TextBlock { Text = text });
        }

        public void Run()
        {
            Show("Unit tests");
            foreach (Type type in Application.Current.GetType().Assembly.GetTypes().Where(t => t.IsDefined(typeof(TestClassAttribute))))
                Enqueue(type);
            Next();
        }

        void Enqueue(Type type)
        {
            // The cast here requires every [TestClass] to derive from SilverlightTest, whereas the
            // framework also runs test classes that don't.
            var test = (SilverlightTest)Activator.CreateInstance(type);
            MethodInfo[] methods = type.GetMethods();
            Exception classFailure = null;
            steps.Enqueue(() =>
            {
                foreach (MethodInfo init in methods.Where(m => m.IsDefined(typeof(ClassInitializeAttribute))))
                    classFailure = classFailure ?? Invoke(test, init);
                return true;
            });
            // Only [TestMethod] methods run here, with no handling of [TestInitialize],
            // [TestCleanup], [Ignore] or [ExpectedException], all of which the framework honours.
            foreach (MethodInfo method in methods.Where(m => m.IsDefined(typeof(TestMethodAttribute))))
            {
                Stopwatch started = null;
                Exception failure = null;
                steps.Enqueue(() =>
                {
                    if (started == null)
                    {
                        started = Stopwatch.StartNew();
                        failure = classFailure ?? Invoke(test, method);
                        if (failure == null && !method.IsDefined(typeof(AsynchronousAttribute)))
                            test.EnqueueTestComplete();
                    }
                    if (failure == null && !test.TestComplete)
                    {
                        if (started.Elapsed < AsynchronousTimeout)
                            return false;
                        failure = new TimeoutException("EnqueueTestComplete was not called.");
                    }
                    test.TestComplete = false;
                    if (failure == null)
                        passed++;
                    else
                        failed++;
                    Show(method.Name + (failure == null ? " passed" : " failed: " + failure.Message));
                    return true;
                });
            }
            steps.Enqueue(() =>
            {
                foreach (MethodInfo cleanup in methods.Where(m => m.IsDefined(typeof(ClassCleanupAttribute))))
                    Invoke(test, cleanup);
                return true;
            });
        }

        static Exception Invoke(object test, MethodInfo method)
        {
            try
            {
                method.Invoke(method.IsStatic ? null : test, new object[method.GetParameters().Length]);
                return null;
            }
            catch (TargetInvocationException e)
            {
                return e.InnerException;
            }
        }

        /// <summary>Runs the steps in order; a test still waiting gives the UI thread back and is asked again.</summary>
        void Next()
        {
            while (steps.Count > 0)
            {
                if (!steps.Peek()())
                {
                    Thread.Sleep(10);
                    Deployment.Current.Dispatcher.BeginInvoke(Next);
                    return;
                }
                steps.Dequeue();
            }
            Show(passed + " passed, " + failed + " failed");
        }
    }
}
