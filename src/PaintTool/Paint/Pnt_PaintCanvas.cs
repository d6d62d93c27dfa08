/*
 * Provides the drawing surface: a texture shown inside a scroll view, a work texture layered over
 * it for shape previews, and cursor images that follow the pointer. In Pen state, pointer events
 * draw freehand. Lines, circles and rectangles are begun and finished through paired Start and End
 * states, and right-click picks a color from the texture. Update positions the cursor and, while a
 * shape is in progress, redraws its preview each frame. In transparent mode the image is hidden,
 * and the work texture carries a copy that the shape is cut into; this copy is written back on
 * release. All drawing coordinates are texture pixels, found by dividing rect-local pointer
 * positions by the zoom percentage.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace PaintTool.Paint
{
    /// <summary>
    /// ペイントキャンバス.
    /// </summary>
    public class Pnt_PaintCanvas : MonoBehaviour, IPointerClickHandler,IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        /// <summary>
        /// キャンバスの状態.
        /// </summary>
        public enum CanvasState
        {
            /// <summary>
            /// In Pen state, drawing happens on drag. Each Start state waits for a press that
            /// records the first point and moves to its End state. A release in the End state
            /// commits the shape and returns to the Start state.
            /// </summary>
            Pen,
            LineStart,
            LineEnd,
            CircleStart,
            CircleEnd,
            RectangleStart,
            RectangleEnd,
            Invalid,
        }

        private Pnt_PaintCursor m_Cursor;
        private Pnt_PaintCursor m_StartCursor;

        private Texture2D m_Texture;        //キャンバスのテクスチャ(通常のテクスチャ)
        /// <summary>
        /// Rebuilt by each SetTexture call at the texture's size and cleared. In color mode it
        /// holds the shape preview; in transparent mode it holds a copy of the image.
        /// </summary>
        private Texture2D m_WorkTexture;    //作業用テクスチャ(マスク用)

        private RawImage m_TextureImg;
        private RawImage m_WorkTextureImg;

        private GameObject m_TextureObj;

        private RectTransform m_TextureRect;
        private RectTransform m_WorkTextureRect;

        private RectTransform m_CheckerRect;
        private RectTransform m_ContentRect;

        private RectTransform m_ViewportRect;

        private RectTransform m_CanvasRect;
        private RectTransform m_BackgroundRect;

        private Canvas m_Canvas;

        /// <summary>
        /// Starts as Invalid, which no pointer handler matches, so nothing draws until the state
        /// property is assigned.
        /// </summary>
        private CanvasState m_State = CanvasState.Invalid;

        /// <summary>
        /// Holds the first shape point, or the previous drag point in Pen state. It is already
        /// divided by the zoom, with y still negative downward as in rect-local space.
        /// </summary>
        private Vector2 m_StartPos = Vector2.zero;

        private static Pnt_PaintCanvas s_Inst;

        public Texture2D texture
        {
            get { return m_Texture; }
            set { SetTexture(value); }
        }

        /// <summary>
        /// キャンバスの位置.
        /// </summary>
        /// <value>The texture position.</value>
        public Vector2 texturePosition
        {
            get { return m_ContentRect.localPosition; }
            set { m_ContentRect.localPosition = value; }
        }

        /// <summary>
        /// キャンバスの状態.
        /// </summary>
        /// <value>The state.</value>
        public CanvasState state
        {
            set
            {
                // Only the cursor's sprite depends on the state: Pen shows the pen sprite and each
                // shape state shows the point sprite. Invalid leaves the sprite as it was but is
                // still stored.
                switch (value)
                {
                    case CanvasState.Pen:
                        {
                            m_Cursor.type = Pnt_PaintCursor.TypeEnum.Pen;
                        }
                        break;
                    case CanvasState.LineStart:
                    case CanvasState.LineEnd:
                        {
                            m_Cursor.type = Pnt_PaintCursor.TypeEnum.Point;
                        }
                        break;
                    case CanvasState.CircleStart:
                    case CanvasState.CircleEnd:
                        {
                            m_Cursor.type = Pnt_PaintCursor.TypeEnum.Point;
                        }
                        break;
                    case CanvasState.RectangleStart:
                    case CanvasState.RectangleEnd:
                        {
                            m_Cursor.type = Pnt_PaintCursor.TypeEnum.Point;
                        }
                        break;
                }
                m_State = value;
            }
        }

        public Vector2 cursorPosition
        {
            // Flips y so callers can pass a downward-positive y; (10, 20) places the cursor at
            // (10, -20).
            set {
                Vector2 pos = value;
                pos.y *= -1;
                m_Cursor.position = pos;
            }
        }

        /// <summary>
        /// インスタンスの取得.
        /// </summary>
        /// <returns>The inst.</returns>
        public static Pnt_PaintCanvas GetInst()
        {
            return s_Inst;
        }

        private void Awake()
        {
            s_Inst = this;

            // All lookups use fixed child paths, so renaming or moving these objects in the
            // hierarchy makes Awake fail with a null reference.
            m_Cursor = transform.Find("Cursor").GetComponent<Pnt_PaintCursor>();
            m_StartCursor = transform.Find("StartCursor").GetComponent<Pnt_PaintCursor>();
            m_TextureImg = transform.Find("Scroll View/Viewport/Content/Texture").GetComponent<RawImage>();
            m_WorkTextureImg = transform.Find("Scroll View/Viewport/Content/WorkTexture").GetComponent<RawImage>();

            m_TextureObj = transform.Find("Scroll View/Viewport/Content/Texture").gameObject;

            m_TextureRect = m_TextureObj.GetComponent<RectTransform>();
            m_WorkTextureRect = transform.Find("Scroll View/Viewport/Content/WorkTexture").GetComponent<RectTransform>();

            m_CheckerRect = transform.Find("Scroll View/Viewport/Content/Checker").GetComponent<RectTransform>();
            m_ContentRect = transform.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>();
            m_ViewportRect = transform.Find("Scroll View/Viewport").GetComponent<RectTransform>();

            // The canvas is taken from the first Graphic found among the children. Its camera is
            // used later to map mouse positions into the texture rect.
            m_Canvas = GetComponentInChildren<Graphic>().canvas;
            m_CanvasRect = m_Canvas.GetComponent<RectTransform>();

            m_BackgroundRect = transform.Find("Background").GetComponent<RectTransform>();

            //色が変わったらカーソルの色も変える
            Pnt_PaintOperation.GetInst().colorPicker.onColorChanged.AddListener((Color x) =>
            {
                m_StartCursor.color = x;
                m_Cursor.color = x;
            });
        }

        // Use this for initialization
        void Start()
        {
            // The start marker always uses the point sprite and stays hidden until a shape is
            // begun.
            m_StartCursor.type = Pnt_PaintCursor.TypeEnum.Point;
            m_StartCursor.gameObject.SetActive(false);
        }

        // Update is called once per frame
        void Update()
        {
            // While any of these menus is open, the cursor position, the OS cursor visibility and
            // the shape preview stay as they were on the last frame.
            if (Pnt_FileMenu.GetInst().GetActive() ||
                Pnt_LoadMenu.GetInst().GetActive() ||
                Pnt_ExitWindow.GetInst().GetActive())
            {
                return;
            }

            //マウスのポインタを更新
            Vector2 localCursor;
            // The mouse is mapped into the texture rect's local space, then shifted by the
            // content's anchored position, which is the scroll offset. UpdateWorkTexture subtracts
            // that offset again.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(m_TextureRect, Input.mousePosition, m_Canvas.worldCamera, out localCursor);
            localCursor += m_ContentRect.anchoredPosition;
            m_Cursor.position = localCursor;

            //画面外に出たらカーソルを非表示
            if (IsOutOfCanvas(localCursor))
            {
                m_Cursor.gameObject.SetActive(false);
                Cursor.visible = true;
            }
            else
            {
                m_Cursor.gameObject.SetActive(true);
                Cursor.visible = false;
            }

            UpdateWorkTexture();
        }

        /// <summary>
        /// テクスチャの設定.
        /// </summary>
        /// <param name="tex">Tex.</param>
        public void SetTexture(Texture2D tex)
        {
            //チェッカー背景の大きさを書き換える
            m_CheckerRect.sizeDelta = new Vector2(tex.width, tex.height);
            //コンテント(対象インスタンスの親)の大きさを書き換える
            m_ContentRect.sizeDelta = new Vector2(tex.width, tex.height);
            //テクスチャの大きさを書き換える
            m_TextureRect.sizeDelta = new Vector2(tex.width, tex.height);
            //テクスチャの設定
            m_TextureImg.texture = tex;
            // The sizes set above are one-to-one with the texture regardless of the current zoom,
            // so any scale other than 100 needs SetScale again afterwards.
            m_Texture = tex;

            //作業用テクスチャの大きさを書き換える
            m_WorkTextureRect.sizeDelta = new Vector2(tex.width, tex.height);
            //作業用テクスチャ
            m_WorkTexture = new Texture2D(tex.width, tex.height);
            // A new work texture the same size as the canvas is created and cleared, so nothing
            // shows over the image until a shape preview is drawn.
            Pnt_PaintUtil.Fill(m_WorkTexture, Color.clear);
            // Clamp stops sampling at the edges from wrapping to the opposite side when the
            // texture is displayed.
            m_WorkTexture.wrapMode = TextureWrapMode.Clamp;
            m_WorkTextureImg.texture = m_WorkTexture;
        }

        public void SetCursor(Pnt_PaintCursor.TypeEnum type,Vector2 pos)
        {
            m_Cursor.type = type;
            m_Cursor.position = pos;
        }

        /// <summary>
        /// スケールの設定.
        /// </summary>
        /// <param name="scale">Scale.</param>
        public void SetScale(int scale)
        {
            var size = m_TextureRect.sizeDelta;
            // SetTexture must have run first, because the texture's dimensions are read here. The
            // integer product is divided as a float, so a 256 by 128 texture at scale 150 becomes
            // 384 by 192. The checker and content follow, so scrolling covers the zoomed size.
            size.x = m_Texture.width * scale / 100f;
            size.y = m_Texture.height * scale / 100f;
            
            m_TextureRect.sizeDelta = size;
            m_WorkTextureRect.sizeDelta = size;

            m_CheckerRect.sizeDelta = size;
            m_ContentRect.sizeDelta = size;
        }

        /// <summary>
        /// クリック.
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerClick(PointerEventData eventData)
        {
            //キャンバスの外なら何もしない.
            if (!RectTransformUtility.RectangleContainsScreenPoint(m_TextureRect, eventData.position, eventData.enterEventCamera))
            {
                return;
            }

            //右クリックした場所の色を描く色設定する
            if (eventData.button == PointerEventData.InputButton.Right)
            {
                // The press point is divided by the zoom, and y is negated and converted through
                // ConvertCoordinateY with the texture height before GetPixel. At scale 200, a
                // point at (64, -32) reads column 32 at the row derived from 16.
                Vector2 localTarget;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(m_TextureRect, eventData.position, eventData.enterEventCamera, out localTarget);
                Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;
                localTarget = localTarget / (workData.scale / 100f);
                Color color = m_Texture.GetPixel((int)localTarget.x, Pnt_PaintUtil.ConvertCoordinateY((int)-localTarget.y, m_Texture.height));
                if(color.a != 0)    //透明以外の時だけ更新
                {
                    Pnt_PaintOperation.GetInst().colorPicker.color = color;
                }
            }
        }

        /// <summary>
        /// 押されたとき.
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerDown(PointerEventData eventData)
        {
            //キャンバスの外なら何もしない.
            if (!RectTransformUtility.RectangleContainsScreenPoint(m_TextureRect, eventData.position, eventData.enterEventCamera))
            {
                return;
            }

            //左クリックのみ反応する
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                // localTarget stays in zoomed rect units for placing the start marker, while
                // localScaledTarget is in texture pixels for drawing.
                Vector2 localTarget;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(m_TextureRect, eventData.position, eventData.enterEventCamera, out localTarget);
                Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;
                Vector2 localScaledTarget = localTarget / (workData.scale / 100f);
                switch (m_State)
                {
                    case CanvasState.Pen:
                        {
                            m_StartPos = localScaledTarget;     //座標を記憶しておく
                            // A press in Pen state stamps a circle, so a click without a drag
                            // still marks the canvas. Its radius is half the thickness rounded up,
                            // so thickness 5 gives 3 and 4 gives 2. In transparent mode the same
                            // circle is drawn in Color.clear.
                            if (workData.colorType == ColorTypeEnum.Color)              //色選択時
                            {
                                //始点に
                                Pnt_PaintUtil.DrawCircle(m_Texture, (int)m_StartPos.x, (int)-m_StartPos.y, Mathf.CeilToInt(workData.thickness / 2f), workData.color, true);
                            }
                            else if (workData.colorType == ColorTypeEnum.Transparent)   //透明色選択時
                            {
                                Pnt_PaintUtil.DrawCircle(m_Texture, (int)m_StartPos.x, (int)-m_StartPos.y, Mathf.CeilToInt(workData.thickness / 2f), Color.clear, true);
                            }
                        }
                        break;
                    case CanvasState.LineStart:
                        {
                            m_StartPos = localScaledTarget;     //座標を記憶しておく
                            //開始座標を表示
                            m_StartCursor.position = localTarget;
                            m_StartCursor.color = workData.color;
                            m_StartCursor.gameObject.SetActive(true);
                            // In transparent mode the image is copied into the work texture and
                            // the real texture is hidden. The shape can then be cut into that copy
                            // each frame while only the copy is visible.
                            if (workData.colorType == ColorTypeEnum.Transparent)        //透明色選択時
                            {
                                //編集用テクス(条件描画用)にコピー
                                Pnt_PaintUtil.Fill(m_Texture, m_WorkTexture);

                                //WorkTextureを表示できないので，編集対象の画像を非表示に
                                m_TextureObj.SetActive(false);
                            }
                            // Switching to the End state starts the per-frame preview in
                            // UpdateWorkTexture and lets OnPointerUp commit the shape.
                            state = CanvasState.LineEnd;
                        }
                        break;
                    case CanvasState.CircleStart:
                        {
                            m_StartPos = localScaledTarget;     //座標を記憶しておく
                            //開始座標を表示
                            m_StartCursor.position = localTarget;
                            m_StartCursor.color = workData.color;
                            m_StartCursor.gameObject.SetActive(true);
                            // Same handoff to the work texture as for lines.
                            if (workData.colorType == ColorTypeEnum.Transparent)        //透明色選択時
                            {
                                //編集用テクス(条件描画用)にコピー
                                Pnt_PaintUtil.Fill(m_Texture, m_WorkTexture);

                                //WorkTextureを表示できないので，編集対象の画像を非表示に
                                m_TextureObj.SetActive(false);
                            }
                            state = CanvasState.CircleEnd;
                        }
                        break;
                    case CanvasState.RectangleStart:
                        {
                            m_StartPos = localScaledTarget;     //座標を記憶しておく
                            //開始座標を表示
                            m_StartCursor.position = localTarget;
                            m_StartCursor.color = workData.color;
                            m_StartCursor.gameObject.SetActive(true);
                            // Same handoff to the work texture as for lines.
                            if (workData.colorType == ColorTypeEnum.Transparent)        //透明色選択時
                            {
                                //編集用テクス(条件描画用)にコピー
                                Pnt_PaintUtil.Fill(m_Texture, m_WorkTexture);

                                //WorkTextureを表示できないので，編集対象の画像を非表示に
                                m_TextureObj.SetActive(false);
                            }
                            state = CanvasState.RectangleEnd;
                        }
                        break;
                }
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            //左クリックのみ反応する
            if (eventData.button == PointerEventData.InputButton.Left)
            {
                // There is no bounds check here: once a shape has begun, releasing outside the
                // texture still commits it with the out-of-range end point.
                Vector2 localTarget;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(m_TextureRect, eventData.position, eventData.enterEventCamera, out localTarget);
                Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;
                localTarget = localTarget / (workData.scale / 100f);

                switch (m_State)
                {
                    case CanvasState.LineEnd:
                        {
                            if (workData.colorType == ColorTypeEnum.Color)              //色選択時
                            {
                                // In color mode the shape goes straight onto the texture, and the
                                // work texture is cleared to drop the preview.
                                Pnt_PaintUtil.DrawLine(m_Texture, (int)m_StartPos.x, (int)-m_StartPos.y, (int)localTarget.x, (int)-localTarget.y, workData.thickness, workData.color);

                                //作業用テクスチャ消去
                                Pnt_PaintUtil.Fill(m_WorkTexture, Color.clear);
                            }
                            else if (workData.colorType == ColorTypeEnum.Transparent)   //透明色選択時
                            {
                                // The transparent line is drawn here as a solid clear line on the
                                // copy, replacing the dotted preview, before the copy is written
                                // back and the image is shown again.
                                Pnt_PaintUtil.DrawLine(m_WorkTexture, (int)m_StartPos.x, (int)-m_StartPos.y, (int)localTarget.x, (int)-localTarget.y, workData.thickness, Color.clear);

                                //編集用テクスを書く
                                Pnt_PaintUtil.Fill(m_WorkTexture, m_Texture);

                                //画像表示
                                m_TextureObj.SetActive(true);

                                //作業用テクスチャ消去
                                Pnt_PaintUtil.Fill(m_WorkTexture, Color.clear);
                            }

                            m_StartCursor.gameObject.SetActive(false);
                            state = CanvasState.LineStart;
                        }
                        break;
                    case CanvasState.CircleEnd:
                        {
                            // For circles and rectangles in transparent mode nothing is drawn at
                            // release. The shape already cut into the copy by the last
                            // UpdateWorkTexture frame is what gets written back.
                            if (workData.colorType == ColorTypeEnum.Color)              //色選択時
                            {
                                // This overload takes the start and release points instead of a
                                // center and radius.
                                Pnt_PaintUtil.DrawCircle(m_Texture, (int)m_StartPos.x, (int)-m_StartPos.y, (int)localTarget.x, (int)-localTarget.y, workData.color, true);

                                //作業用テクスチャ消去
                                Pnt_PaintUtil.Fill(m_WorkTexture, Color.clear);
                            }
                            else if (workData.colorType == ColorTypeEnum.Transparent)   //透明色選択時
                            {
                                //編集用テクスを書く
                                Pnt_PaintUtil.Fill(m_WorkTexture, m_Texture);

                                //画像表示
                                m_TextureObj.SetActive(true);

                                //作業用テクスチャ消去
                                Pnt_PaintUtil.Fill(m_WorkTexture, Color.clear);
                            }

                            m_StartCursor.gameObject.SetActive(false);
                            // Returning to the Start state stops the preview and lets the next
                            // press begin a new circle.
                            state = CanvasState.CircleStart;
                        }
                        break;
                    case CanvasState.RectangleEnd:
                        {
                            if (workData.colorType == ColorTypeEnum.Color)              //色選択時
                            {
                                // Takes the start and release points; no thickness is passed.
                                Pnt_PaintUtil.DrawRectangle(m_Texture, (int)m_StartPos.x, (int)-m_StartPos.y, (int)localTarget.x, (int)-localTarget.y, workData.color);

                                //作業用テクスチャ消去
                                Pnt_PaintUtil.Fill(m_WorkTexture, Color.clear);
                            }
                            else if (workData.colorType == ColorTypeEnum.Transparent)   //透明色選択時
                            {
                                //編集用テクスを書く
                                Pnt_PaintUtil.Fill(m_WorkTexture, m_Texture);

                                //画像表示
                                m_TextureObj.SetActive(true);
                                //作業用テクスチャ消去
                                Pnt_PaintUtil.Fill(m_WorkTexture, Color.clear);
                            }

                            m_StartCursor.gameObject.SetActive(false);
                            state = CanvasState.RectangleStart;
                        }
                        break;
                }
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
            {
                return;
            }

            Vector2 localTarget;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(m_TextureRect, eventData.position, eventData.enterEventCamera, out localTarget);
            Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;
            localTarget = localTarget / (workData.scale / 100f);

            //ドラッグイベントで描画するのはペン操作の時のみ.
            if (m_State == CanvasState.Pen)
            {
                //キャンバスの外なら線は書かない.
                if (RectTransformUtility.RectangleContainsScreenPoint(m_TextureRect, eventData.position, eventData.enterEventCamera))
                {
                    // Each drag event draws a segment from the previous point to the current one
                    // at full thickness, so fast moves still give a continuous stroke. The
                    // previous point is updated even outside the texture, so re-entering draws
                    // from the last point seen outside.
                    if (workData.colorType == ColorTypeEnum.Color)              //色選択時
                    {
                        //キャンバスの上の座標なら線を是書く
                        Pnt_PaintUtil.DrawLine(m_Texture, (int)m_StartPos.x, (int)-m_StartPos.y, (int)localTarget.x, (int)-localTarget.y, workData.thickness, workData.color);
                    }
                    else if (workData.colorType == ColorTypeEnum.Transparent)   //透明色選択時
                    {
                        //キャンバスの上の座標なら線を是書く(透明色で書く)
                        Pnt_PaintUtil.DrawLine(m_Texture, (int)m_StartPos.x, (int)-m_StartPos.y, (int)localTarget.x, (int)-localTarget.y, workData.thickness, Color.clear);
                    }
                }

                //線が繋がって見えるように,前回の座標を記憶
                m_StartPos = localTarget;
            }
        }

        /// <summary>
        /// 作業用テクスチャの更新
        /// </summary>
        private void UpdateWorkTexture()
        {
            // Runs only in the End states, that is, between the press and the release of a line,
            // circle or rectangle.
            if (m_State != CanvasState.LineEnd && m_State != CanvasState.CircleEnd && m_State != CanvasState.RectangleEnd)
            {
                return;
            }

            Pnt_WorkData workData = Pnt_PaintToolGlobal.GetInst().workData;
            // The cursor position set in Update is reused instead of reading the mouse again, so
            // the preview tracks exactly where the cursor is drawn.
            Vector2 target = m_Cursor.position;
            // The scroll offset added in Update is taken off so the preview uses texture-local units.
            target -= m_ContentRect.anchoredPosition;
            // At scale 50, a rect-local point (40, -30) becomes texture pixel (80, -60); y is
            // negated at the draw calls.
            target = target / (workData.scale / 100f);  //現在のスケールの値で割る.
            Color color = workData.color;

            if (workData.colorType == ColorTypeEnum.Color)          //色選択時
            {
                // Color mode wipes last frame's preview. Transparent mode instead recopies the
                // image into the work texture, which also removes the previous frame's cut, and
                // the shape is drawn in Color.clear.
                Pnt_PaintUtil.Fill(m_WorkTexture, Color.clear);
            }
            else if (workData.colorType == ColorTypeEnum.Transparent)   //透明色選択時
            {
                //編集用テクスチャをペン用テクスチャにコピー(貼り付け)
                Pnt_PaintUtil.Fill(m_Texture, m_WorkTexture);

                color = Color.clear;
            }

            switch (m_State)
            {
                case CanvasState.LineEnd:
                    {
                        // Lines are previewed as dotted at their thickness, while the committed
                        // line in OnPointerUp is solid.
                        Pnt_PaintUtil.DrawDottedLine(m_WorkTexture, (int)m_StartPos.x, (int)-m_StartPos.y, (int)target.x, (int)-target.y, workData.thickness, color);
                    }
                    break;
                case CanvasState.CircleEnd:
                    {
                        Pnt_PaintUtil.DrawCircle(m_WorkTexture, (int)m_StartPos.x, (int)-m_StartPos.y, (int)target.x, (int)-target.y, color, true);
                    }
                    break;
                case CanvasState.RectangleEnd:
                    {
                        Pnt_PaintUtil.DrawRectangle(m_WorkTexture, (int)m_StartPos.x, (int)-m_StartPos.y, (int)target.x, (int)-target.y, color);
                    }
                    break;
            }
        }

        /// <summary>
        /// カーソル位置をキャンバスの範囲内に制限する
        /// </summary>
        /// <returns>The clamped position.</returns>
        /// <param name="pos">Position.</param>
        private Vector2 CheckCursorPosLimit(Vector2 pos)
        {
            // x is kept between 0 and the background width, and y between minus the canvas height
            // and 0, matching the downward-negative y used elsewhere.
            pos.x = Mathf.Clamp(pos.x, 0f, m_BackgroundRect.sizeDelta.x);
            pos.y = Mathf.Clamp(pos.y, -m_CanvasRect.sizeDelta.y, 0f);

            return pos;
        }

        private bool IsOutOfCanvas(Vector2 pos)
        {
            // Compares the position against the viewport's own local rect, which is the visible
            // scroll area.
            return !m_ViewportRect.rect.Contains(pos);
        }
    }
}
