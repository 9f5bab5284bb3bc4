using UnityEngine;

public class AnimatedTextureExtendedUV : MonoBehaviour
{
    
    public int colCount = 4;		//整个图集横方向有多少图片
    public int rowCount = 4;		//整个图集纵方向有多少图片
    public int rowNumber;			//选择第几行图片
    public int colNumber;			//选择第几张图片
    public int totalCells = 4;		//播放序列要最终要播到第几张图片为止
    public int fps = 10;			//播放序列图的速度
    Vector2 offset;
    // Update is called once per frame
    void Update()
    {
        SetSpriteAnimation(colCount, rowCount, rowNumber, colNumber, totalCells, fps);
    }

    void SetSpriteAnimation(int colCount, int rowCount, int rowNumber, int colNumber, int totalCells, int fps)
    {
        int index = (int)(Time.time * fps);				//这是我参考从头开始播放的序列图应该在的位置
        index = index % totalCells;						//这是为了可以让序列图从第colNumber张播起

        // Size of every cell
        float sizeX = 1.0f / colCount;					//根据整个图集横方向有多少张小图得到每张图片的长
        float sizeY = 1.0f / rowCount;					//根据整个图集纵方向有多少张小图得到每张图片的宽
        Vector2 size = new Vector2(sizeX, sizeY);

        // split into horizontal and vertical index
        var uIndex = index % colCount;					//在图片横向第几列
        var vIndex = index / colCount;					//在图片纵向第几行

        // build offset
        // v coordinate is the bottom of the image in opengl so we need to invert.
        float offsetX = (uIndex + colNumber) * size.x;				//根据横向第几列和现在应该第几列，算出在x轴开始取图的位置
        float offsetY = (1.0f - size.y) - (vIndex + rowNumber) * size.y;			//根据纵向第几行和现在应该第几行算出在y轴开始取图的位置 
        Vector2 offset = new Vector2(offsetX, offsetY);

        renderer.material.SetTextureOffset("_MainTex", offset);


        renderer.material.SetTextureScale("_MainTex", size);
    }
}
