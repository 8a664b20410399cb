namespace Evtero.Entities
{
    /// <summary>
    /// Works on the entities of its engine once a frame, after the systems of lower UpdateOrder.
    /// It runs once registered.
    /// </summary>
    public abstract class AbstractSystem
    {
        private readonly Engine _engine;
        private int _updateOrder;
        private bool _registered;

        protected AbstractSystem(Engine engine)
        {
            _engine = engine;
        }

        public int UpdateOrder
        {
            get { return _updateOrder; }
            set
            {
                _updateOrder = value;
                if (_registered)
                    _engine.SystemsChanged();
            }
        }

        public abstract void Update(GameTime time);

        public void Register()
        {
            if (_registered)
                return;
            _registered = true;
            _engine.Add(this);
        }
    }
}
