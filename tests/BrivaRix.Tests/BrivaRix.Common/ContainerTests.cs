using System;
using Funq;
using Xunit;

namespace BrivaRix.Tests.BrivaRix.Common
{
    public class ContainerTests
    {
        class Service : IDisposable
        {
            public bool Disposed;
            public void Dispose() { Disposed = true; }
        }

        class Stage
        {
            public readonly Service Service;
            public Stage(Service service) { Service = service; }
        }

        /// <summary>
        /// As the bootstrapper and the stage factory use it: a service of the default Container
        /// reuse is made once, a None one on each resolve; a child container builds its own
        /// registrations from the parent's shared services; disposal reaches only what the
        /// container owns.
        /// </summary>
        [Fact]
        public void ReuseScopesChildFallbackAndOwnership()
        {
            var container = new Container { DefaultReuse = ReuseScope.Container };
            container.Register(c => new Service());
            container.Register(c => new Stage(c.Resolve<Service>())).ReusedWithin(ReuseScope.None);
            var external = new Service();
            container.Register<IDisposable>(c => external).OwnedBy(Owner.External);

            var service = container.Resolve<Service>();
            Assert.Same(service, container.Resolve<Service>());
            Assert.NotSame(container.Resolve<Stage>(), container.Resolve<Stage>());

            var child = container.CreateChildContainer();
            child.Register(c => new Stage(c.Resolve<Service>())).ReusedWithin(ReuseScope.Hierarchy);
            var childStage = child.Resolve<Stage>();
            Assert.Same(childStage, child.Resolve<Stage>());
            Assert.Same(service, childStage.Service);
            Assert.Same(service, child.Resolve<Service>());
            Assert.NotSame(childStage, container.Resolve<Stage>());
            Assert.Throws<InvalidOperationException>(() => child.Resolve<ContainerTests>());

            Assert.Same(external, container.Resolve<IDisposable>());
            container.Dispose();
            Assert.True(service.Disposed);
            Assert.False(external.Disposed);
        }
    }
}
