/*
 * Forwards each of eight Unity lifecycle messages to its own UnityEvent. Other code can attach
 * behaviour to an object by adding this component and registering listeners, instead of writing a
 * new script. Each message handler simply invokes the matching event with no arguments.
 */
using UnityEngine;
using UnityEngine.Events;

namespace PaintTool
{
    /// <summary>
    /// MonoBehaviourを継承したスクリプトが持つ処理に呼応して，任意の処理をUnityEvent形式で呼び出します．
    /// スクリプトを毎度作成しなくとも，各イベントに処理を追加することができます．
    /// </summary>
    public class Pnt_MonoBehaviourEventTrigger : MonoBehaviour
    {

        private UnityEvent m_Awake = new UnityEvent();
        private UnityEvent m_Start = new UnityEvent();
        private UnityEvent m_Update = new UnityEvent();
        private UnityEvent m_FixedUpdate = new UnityEvent();
        private UnityEvent m_LateUpdate = new UnityEvent();
        private UnityEvent m_OnDestroy = new UnityEvent();
        private UnityEvent m_OnEnable = new UnityEvent();
        private UnityEvent m_OnDisable = new UnityEvent();

        // ゲッター・セッター ================

        public UnityEvent awake
        {
            get { return m_Awake; }
            // Assigning replaces the event object, so listeners registered on the old one are no
            // longer called. Every handler invokes without a null check, so null must not be
            // assigned.
            set { m_Awake = value; }

        }

        public UnityEvent start
        {
            get { return m_Start; }
            set { m_Start = value; }
        }

        public UnityEvent update
        {
            get { return m_Update; }
            set { m_Update = value; }
        }

        public UnityEvent fixedUpdate
        {
            get { return m_FixedUpdate; }
            set { m_FixedUpdate = value; }
        }

        public UnityEvent lateUpdate
        {
            get { return m_LateUpdate; }
            set { m_LateUpdate = value; }
        }

        public UnityEvent onDestroy
        {
            get { return m_OnDestroy; }
            set { m_OnDestroy = value; }
        }

        public UnityEvent onEnable
        {
            get { return m_OnEnable; }
            set { m_OnEnable = value; }
        }

        public UnityEvent onDisable
        {
            get { return m_OnDisable; }
            set { m_OnDisable = value; }
        }

        // ==================================

        void Awake()
        {
            // Unity calls Awake, and OnEnable on an active object, from within AddComponent.
            // Listeners added after AddComponent returns miss these two calls for that instance.
            m_Awake.Invoke();
        }

        void Start()
        {
            m_Start.Invoke();
        }

        void Update()
        {
            // Listeners run once per frame while the component is enabled and its object active.
            m_Update.Invoke();
        }

        void FixedUpdate()
        {
            m_FixedUpdate.Invoke();
        }

        void LateUpdate()
        {
            m_LateUpdate.Invoke();
        }

        void OnDestroy()
        {
            m_OnDestroy.Invoke();
        }

        void OnEnable()
        {
            m_OnEnable.Invoke();
        }

        void OnDisable()
        {
            m_OnDisable.Invoke();
        }
    }
}//end of namespace
