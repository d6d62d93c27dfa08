/*
 * Creates one hidden picture under each parent transform, each with a random texture. It shuffles
 * their order and gives each picture a depth equal to its new index. After StartAnim, Update
 * reveals the pictures in that order, one every cACTIVE_TIMER seconds.
 */
using UnityEngine;

public class FPM_PhotoManage : MonoBehaviour
{
    private const float cACTIVE_TIMER = 2.5f;
    private const int cBASE_DEPTH = 0;

    [SerializeField]
    GameObject _base_prefab;
    [SerializeField]
    Transform[] _parent_table;

    [SerializeField]
    AnimatorController _animator;

    bool _start;
    float _timer;
    
    GameObject[] _picture_table;

    int count;
    
    void Awake()
    {

        if (_parent_table != null)
        {
            _picture_table = new GameObject[_parent_table.Length];
            for (int i = 0; i < _parent_table.Length; i++)
            {
                // _base_prefab must carry a UITexture, because its texture and depth are set
                // through GetComponent.
                GameObject obj = Instantiate(_base_prefab, _parent_table[i], false);
                obj.SetActive(false);
                //全部にランダムの画像を設定してみる
                obj.GetComponent<UITexture>().mainTexture = FPM_PictureLoader.LoadRandomPictureImage();
                _picture_table[i] = obj;
            }
            //シャッフル処理
            System.Random r = new System.Random();
            int n = _picture_table.Length;
            while (n > 1)
            {
                n--;
                int k = r.Next(n + 1);
                GameObject tmp = _picture_table[k];
                _picture_table[k] = _picture_table[n];
                _picture_table[n] = tmp;
            }

            for (int i = 0; i < _parent_table.Length; i++)
            {
                // Pictures are revealed in index order, so each one gets a higher depth than those
                // shown before it.
                _picture_table[i].GetComponent<UITexture>().depth = i;
            }
        
        }
        count = 0;
        _start = false;
        if (_animator == null)
        {
            _animator = GetComponent<AnimatorController>();
        }
  
    }

    // Update is called once per frame
    void Update()
    {
        if (_start)
        {
            if (_timer >= cACTIVE_TIMER)
            {
                if (_picture_table != null)
                {
                    // count keeps growing after every picture is shown, so this guard stops
                    // out-of-range access.
                    if (count < _picture_table.Length)
                    {
                        _picture_table[count].SetActive(true);
                    }
                    count++;
                }
                _timer = 0;
            }

            _timer += Time.deltaTime;
        }
    }

    public void StartAnim()
    {
        if (!_start)
        {
            _start = true;
            // Starting the timer at the threshold makes the first picture appear on the next
            // Update, not after 2.5 seconds.
            _timer = cACTIVE_TIMER;
        }
    }
}
