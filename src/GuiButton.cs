using UnityEngine;
using System;
/// <summary>
/// Handle Button or Clicked
/// </summary>
public class GuiButton
{
    /// <summary>
    /// Pressed Parameter int Type os identity of Button
    /// </summary>
    /// <param name="id"></param>
    public delegate void ButtonPressed(int id);
    public event ButtonPressed ButtonPressedEvent;
    public int ButtonId
    {
        get;
        private set;
    }
    Texture2D _ButtonNormal;
    Texture2D _ButtonPressed;
    LayerSound _LayerSound;
    int _ButtonState;
    Rect _RectButton;
    bool _isPressed;
    Vector2 position = new Vector2();
    
    public GuiButton()
    {
    }
    /// <summary>
    /// Constructor of MyButton Class
    /// </summary>
    /// <param name="normal">Normal image of button </param>
    /// <param name="Pressed">When button is pressed image</param>
    /// <param name="buttonId">identity of button</param>
    public GuiButton(Texture2D normal, Texture2D Pressed, int buttonId)
	{
        _ButtonNormal = normal;
        _ButtonPressed = Pressed;
        this.ButtonId = buttonId;
        _RectButton=new Rect(0,0,ScaleX(_ButtonNormal.width),ScaleY(_ButtonNormal.height));
	}
	/// <summary>
	/// Constructor for Instatiation Class MyButton
	/// </summary>
	/// <param name="normal">Normal image of button</param>
	/// <param name="pressed">when button is pressed image</param>
	/// <param name="x">start at x position in screen</param>
	/// <param name="y">start at y position in screen</param>
	/// <param name="buttonId">identity of button</param>
    public GuiButton(Texture2D normal, Texture2D pressed, float x, float y, int buttonId)
	{
        _ButtonNormal = normal;
        _ButtonPressed = pressed;
        this.ButtonId = buttonId;
        if (_ButtonNormal.width == _ButtonNormal.height)
        {
            _RectButton = new Rect(ScaleX(x), ScaleY(y), ScaleX(_ButtonNormal.width), ScaleX(_ButtonNormal.width));
        }
        else
        {
            _RectButton = new Rect(ScaleX(x), ScaleY(y), ScaleX(_ButtonNormal.width), ScaleY(_ButtonNormal.height));
        }
	}
    /// <summary>
    /// Constructor for Instatiation Class MyButton
    /// </summary>
    /// <param name="normal">Normal image of button</param>
    /// <param name="pressed">when button is pressed image</param>
    /// <param name="x">start at x position in screen</param>
    /// <param name="y">start at y position in screen</param>
    /// <param name="buttonId">identity of button</param>
    public GuiButton(string normal, string pressed, float x, float y, int buttonId)
	{
        _ButtonNormal = Resources.Load(normal, typeof(Texture2D)) as Texture2D;
        _ButtonPressed = Resources.Load(pressed, typeof(Texture2D)) as Texture2D;
        this.ButtonId = buttonId;
        if (_ButtonNormal.width == _ButtonNormal.height)
        {
            _RectButton = new Rect(ScaleX(x), ScaleY(y), ScaleX(_ButtonNormal.width), ScaleX(_ButtonNormal.width));
        }
        else
        {
            _RectButton = new Rect(ScaleX(x), ScaleY(y), ScaleX(_ButtonNormal.width), ScaleY(_ButtonNormal.height));
        }
        try
        {
            GameObject layer = GameObject.FindGameObjectWithTag("LayerSound");
            _LayerSound = layer.GetComponent<LayerSound>();
        }
        catch { }
	}
    /// <summary>
    /// Constructor for Instatiation Class MyButton
    /// </summary>
    /// <param name="normal">Normal image of button</param>
    /// <param name="pressed">when button is pressed image</param>
    /// <param name="x">start at x position in screen</param>
    /// <param name="y">start at y position in screen</param>
    /// <param name="buttonId">identity of button</param>
    public GuiButton(Texture2D normal, Texture2D pressed, Rect rect, int buttonId)
	{
        _ButtonNormal = normal;
        _ButtonPressed = pressed;
        this.ButtonId = buttonId;
        _RectButton = rect;
	}
    /// <summary>
    /// Constructor for Instatiation Class MyButton
    /// </summary>
    /// <param name="normal">Normal image of button</param>
    /// <param name="pressed">when button is pressed image</param>
    /// <param name="x">start at x position in screen</param>
    /// <param name="y">start at y position in screen</param>
    /// <param name="width">width of button</param>
    /// <param name="height">Height of button</param>
    /// <param name="buttonId">identity of button</param>
    public GuiButton(Texture2D normal, Texture2D pressed, float x, float y, float width, float height, int buttonId)
	{
        _ButtonNormal = normal;
        _ButtonPressed = pressed;
        this.ButtonId = buttonId;
        _RectButton = new Rect(ScaleX(x), ScaleY(y), ScaleX(width), ScaleY(height));
	}

    public GuiButton(string normal, int buttonId)
    {
        _ButtonNormal = Resources.Load(normal, typeof(Texture2D)) as Texture2D;
        this.ButtonId = buttonId;
        Vector2 point = GetCoordinate(normal);
        _RectButton = new Rect(ScaleX(point.x), ScaleY(point.y), ScaleX(_ButtonNormal.width), ScaleY(_ButtonNormal.height));
    }
    public GuiButton(string normal, int buttonId,bool aIsSquare)
    {
        _ButtonNormal = Resources.Load(normal, typeof(Texture2D)) as Texture2D;
        this.ButtonId = buttonId;
        Vector2 point = GetCoordinate(normal);
        _RectButton = new Rect(ScaleX(point.x), ScaleY(point.y), ScaleX(_ButtonNormal.width), ScaleX(_ButtonNormal.width));
    }
    public GuiButton(string normal, float x, float y, int buttonId)
	{
        _ButtonNormal = Resources.Load(normal, typeof(Texture2D)) as Texture2D;
        _ButtonPressed =null;
        this.ButtonId = buttonId;
        if (_ButtonNormal.width == _ButtonNormal.height)
        {
            _RectButton = new Rect(ScaleX(x), ScaleY(y), ScaleX(_ButtonNormal.width), ScaleX(_ButtonNormal.width));
        }
        else
        {
            _RectButton = new Rect(ScaleX(x), ScaleY(y), ScaleX(_ButtonNormal.width), ScaleY(_ButtonNormal.height));
        }
        try
        {
            GameObject layer = GameObject.FindGameObjectWithTag("LayerSound");
            _LayerSound = layer.GetComponent<LayerSound>();
        }
        catch { }
	}
    /// <summary>
    /// Instatiate the button without pressed image
    /// </summary>
    /// <param name="normal"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="buttonId"></param>

    public GuiButton(Texture2D normal,float x,float y,int buttonId)
    {
        _ButtonNormal = normal;
        this.ButtonId = buttonId;
        _RectButton = new Rect(ScaleX(x), ScaleY(y), ScaleX(normal.width), normal.width == normal.height ? ScaleX(normal.width) : ScaleY(normal.height));
	}
    public GuiButton(Texture2D normal, Rect rect, int buttonId)
    {
        _ButtonNormal = normal;
        this.ButtonId = buttonId;
        _RectButton = rect;
	}
    public GuiButton(Texture2D normal,  float x, float y, float width, float height, int buttonId)
    {
        _ButtonNormal = normal;
        this.ButtonId = buttonId;
        _RectButton = new Rect(ScaleX(x), ScaleY(y), ScaleX(width), ScaleY(height));
	}
    public int ButtonState
    {
        get
        {
            return _ButtonState;
        }
        set
        {
            _ButtonState = value;
        }
    }
    public float Left
    {
        get
        {
            return _RectButton.x;
        }
    }
    public float Right
    {
        get
        {
            return _RectButton.x + _RectButton.width;
        }
    }

    public float Top
    {
        get
        {
            return _RectButton.y;
        }
    }
    public float Bottom
    {
        get
        {
            return _RectButton.y + _RectButton.height;
        }
    }
    public float X
    {
        get
        {
            return _RectButton.x;
        }
        set
        {
            _RectButton.x = value;
        }
    }
    public float Y
    {
        get
        {
            return _RectButton.y;
        }
        set
        {
            _RectButton.y = value;
        }
    }
    public float Width
    {
        get
        {
            return _RectButton.width;
        }
        set
        {
            _RectButton.width = value;
        }
    }
    public float Height
    {
        get
        {
            return _RectButton.height;
        }
        set
        {
            _RectButton.height = value;
        }
    }
    public Vector2 Center
    {
        get
        {
            return _RectButton.center;
        }
    }
    public Rect RectButton
    {
        get
        {
            return _RectButton;
        }
        set
        {
            _RectButton = value;
        }
    }
    Vector2 GetCoordinate(string aFileName)
    {
        string threeDecimal = string.Empty;
        string twoDecimal = string.Empty;
        try
        {
            string str=aFileName;
            bool isSeparate=false;
            for (int i = aFileName.Length - 1; str[i] != '_'; i--)
            {
                if (str[i] == 'x' || str[i] == 'X')
                {
                    isSeparate = true;
                    i--;
                }
                if (!isSeparate)
                {
                    twoDecimal += str[i];
                }
                else 
                {
                    threeDecimal += str[i];
                }
            }
            return new Vector2(int.Parse(reverse(threeDecimal)),int.Parse(reverse(twoDecimal)));
        }
        catch(Exception)
        {
            threeDecimal = "0";
            twoDecimal = "0";
        }
        return new Vector2(int.Parse(reverse(threeDecimal)),int.Parse(reverse(twoDecimal)));
    }
    /// <summary>
    /// Reverse of string
    /// </summary>
    /// <param name="aString"></param>
    /// <returns></returns>
    string reverse(string aString)
    {
        string resullt = string.Empty;
        for (int i = aString.Length - 1; i >= 0; i--)
        {
            resullt += aString[i];
        }
        return resullt;
    }
	/// <summary>
	/// If you are show surface in Gui of Unity is OnGui() Mathod Otherwise show surface in Unity 3D
	/// </summary>
    public void OnGui()
    {
       
        switch (_ButtonState)
        {
            case 0:
                if (!_isPressed)
                {
                    GUI.DrawTexture(_RectButton, _ButtonNormal);
                }
                else
                {
                    if (_ButtonPressed != null)
                    {
                        GUI.DrawTexture(_RectButton, _ButtonPressed);
                    }
                    else
                    {
                        Color temp = GUI.color;
                        GUI.color = new Color(temp.r, temp.g, temp.b, 0.5f);
                        GUI.DrawTexture(_RectButton, _ButtonNormal);
                        GUI.color = temp;
                    }
                }
                break;
            default:
                if (_isPressed)
                {
                    GUI.DrawTexture(_RectButton, _ButtonNormal);
                }
                else
                {
                    if (_ButtonPressed != null)
                    {
                        GUI.DrawTexture(_RectButton, _ButtonPressed);
                    }
                    else
                    {
                        Color temp = GUI.color;
                        GUI.color = new Color(temp.r, temp.g, temp.b, 0.5f);
                        GUI.DrawTexture(_RectButton, _ButtonNormal);
                        GUI.color = temp;
                    }
                }
                break;
        }
    }
    public void HandleInput()
    {
        if (Input.touchCount>0)
        {
            Touch touch = Input.GetTouch(0);
            position = new Vector2(touch.position.x,Screen.height- touch.position.y);
            switch(touch.phase)
            {
                case TouchPhase.Began:
                    if (_RectButton.Contains(position))
                    {
                        _isPressed = true;
                    }
                    break;
                case TouchPhase.Ended:
                    if (_isPressed)
                    {
                        if (_RectButton.Contains(position))
                        {
                            if (ButtonPressedEvent != null)
                            {
                                ButtonPressedEvent(ButtonId);
                            }
                        }
                        _isPressed = false;
                    }
                    break;
            }
        }
        else if (_isPressed)
        {
            if (_RectButton.Contains(position))
            {
                if (ButtonPressedEvent != null)
                {
                    ButtonPressedEvent(ButtonId);
                }
            }
            _isPressed = false;
        }
    }
    /// <summary>
    /// For change button image after instantiate a class MyButton
    /// </summary>
    /// <param name="normal"></param>
    public void ChangeButtonImage(string normal)
    {
        _ButtonNormal = Resources.Load(normal, typeof(Texture2D)) as Texture2D;
    }
    private float ScaleX(float x)
    {
        float deviceRatio = (Screen.width - 480f) / 480f * 100f;
        float xRatio = x * deviceRatio / 100f;
        return x + xRatio;
    }
    private float ScaleY(float y)
    {
        float deviceRatio = (Screen.height - 800f) / 800f * 100f;
        float xRatio = y * deviceRatio / 100f;
        return y + xRatio;
    }
}
