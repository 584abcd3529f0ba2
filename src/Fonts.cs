/*
 * Draws an integer as a row of digit textures with Unity's immediate-mode GUI, loading each
 * texture from Resources the first time it is needed and keeping it in a static field. An optional
 * minus sign, multiply sign and coin icon are placed relative to the same digit slots, so all of
 * them move together when middle alignment is on.
 */
using UnityEngine;

public  class  Fonts
{
	static  Texture2D  tex_coin ;
	static Texture2D minusTex;
	static  Texture2D tex_Multiply;
	static  int totalDigits = 7;
	static  Texture2D[] digitTextures;
	
	public static void drawNumber(float xPos ,float yPos ,float  width ,float height, int  number,bool isSingleZero = false, bool isShowCoinIcon = false , bool isMiddleAlign = false , bool isMultiplyTex = false)
	{
		if(Loading_Script.loading)
			return;
		// Only indexes 0 to 9 are filled, since the digit strings parsed below never contain
		// anything but decimal digits.
		if(digitTextures == null){
			digitTextures = new Texture2D[11];
			
			for(int i = 0 ;i<=9;i++ )
			{
				digitTextures[i] = Resources.Load("Numbers/"+i) as Texture2D;
				
			}
		}
				
		string stringNumber =  string.Empty+number ;
		// A negative number is never drawn with its own digits: it becomes a minus sign followed
		// by "0" or "000000".
		if (number <= 0) {
			stringNumber = isSingleZero ? "0" : "000000";
		}
		if(tex_Multiply == null)
		{
			tex_Multiply = Resources.Load("Menu/x") as Texture2D;
		}
		if(minusTex == null)
		{
			minusTex = Resources.Load("Numbers/d") as Texture2D;
		}
		int maxLen =  (stringNumber).Length;

		int count = 0;
		if(number < 0)
		{
			// The minus sign takes the slot one width to the left of the first digit.
			GUI.DrawTexture(new Rect(xPos+ (isMiddleAlign?-(maxLen*width)/2+2:0) +(0*  width+2) -  width   ,yPos ,width,height),minusTex);
		}
		// No more than totalDigits (7) characters are drawn, and count keeps the last drawn slot
		// for placing the coin.
		for(; count < maxLen && count < totalDigits; count++ )
		{
			if(isMultiplyTex && count == maxLen-1){
				// On the last digit, the sign is drawn one slot left of the first digit, 10 pixels
				// lower and 25 pixels tall.
				GUI.DrawTexture(new Rect(xPos+ (isMiddleAlign?-(maxLen*width)/2+2:0)-maxLen*width +(count*  width+2) ,yPos+10 ,width,25),tex_Multiply);
			}
			GUI.DrawTexture(new Rect(xPos+ (isMiddleAlign?-(maxLen*width)/2+2:0) +(count*  width+2)   ,yPos ,width,height),digitTextures[ int.Parse(stringNumber.Substring(count,1))]);
		}
		if( isShowCoinIcon){
			if(tex_coin == null)
			{
				tex_coin = Resources.Load("Texture/gold_cube_coin_symbol_border") as Texture2D;
			}
			// With number 345, xPos 100, width 20 and no middle alignment, the digits sit at x
			// 102, 122 and 142, and the coin at 162.
			GUI.DrawTexture(new Rect(xPos + (count*  width+2) +  (isMiddleAlign?-(maxLen*width)/2+2:0)  ,yPos - height/3.5F + 2.3F,width*1.5F,height*1.5F),tex_coin);
		}
	}
	
	
}
