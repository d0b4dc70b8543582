/// <summary>
/// Static counter that callers raise and lower; NoShowPopPanel reports true once it is zero or
/// negative.
/// </summary>
public class PopPanelShowCount  {

	public static int count = 0;

	public static void  ResetCount (){
		count = 0;
	}

	public static void  AddCount (){
		count++;
	}

	public static void  SubCount (){
		count--;
	}

	public static bool NoShowPopPanel(){
		return count <= 0;
	}

}
