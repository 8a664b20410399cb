using System;

namespace Evtero.ActiveObject
{
    /// <summary>
    /// Реализация паттерна "Активный объект", добавляет T - обьекту способность выполняться ассинхронно.
    /// </summary>
    /// <typeparam name="T"> Тип обьекта</typeparam>
    public class ActiveObject<T> : IDisposable
    {
        protected IActiveObjectDispatcher dispatcher;
        protected IAODispatcherCreator dispatcherCreator;
        protected T implementation;

        /// <summary>
        /// создать экземпляр ActiveObject`а с способом создания IAODispatcher`ов - AOOnePerTypeDispatcherCreator
        /// </summary>
        /// <param name="impl"> обьект-имплементация</param>
        public ActiveObject(T impl)
            : this(impl, new AOOnePerTypeDispatcherCreator<T>())
        {
        }

        /// <summary>
        /// Создать ActiveObject, используя заданный IAODispatcherCreator
        /// </summary>
        /// <param name="impl"> обьект-имплементация</param>
        /// <param name="dispatcherCreator"> способ создания диспетчера</param>
        public ActiveObject(T impl, IAODispatcherCreator dispatcherCreator)
        {
            // impl is stored as given. Null is not rejected.
            this.implementation = impl;
            this.dispatcherCreator = dispatcherCreator;
            // The dispatcher comes from the creator and goes back to that same creator on Dispose,
            // so the creator decides whether it is shared or stopped.
            dispatcher = dispatcherCreator.CreateAODispatcher();
        }

        /// <summary>
        /// Получить диспетчер
        /// </summary>
        public IActiveObjectDispatcher Dispatcher
        {
            get { return dispatcher; }
        }

        /// <summary>
        /// Получить имплементацию
        /// </summary>
        public T Implementation
        {
            get { return implementation; }
        }

       

         #region IDisposable Members

        /// <summary>
        /// Вызов Dispose. Диспетчер разрушается. Имплементацию разрушать ответственен тот, кто подписал ее на Active Object`а
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared here. Suppressing it matters only for subclasses that add
            // one.
            GC.SuppressFinalize(this);
        }

        private bool isDisposed;
        public bool IsDisposed
        {
            get { return isDisposed; }
        }

        /// <summary>
        /// Принудительная очистка ресурсов
        /// </summary>
        /// <param name="disposing">если false - не производить очистку диспетчера</param>
        protected virtual void Dispose(bool disposing)
        {
            // Calls to Dispose after the first one do nothing.
            if (!isDisposed)
            {
                if (disposing)
                {
                    // Free other state (managed objects).
                    dispatcherCreator.ReleaseAODispatcher(dispatcher);
                }
                isDisposed = true;
            }
        }
        #endregion

    }
}
