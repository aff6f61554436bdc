/*
 * Shows one keyboard canvas at a time by setting each CanvasGroup's alpha, interactable and
 * blocksRaycasts, and hides all five keyboards first. The first show also reveals principale,
 * which allCanvasDisappear never hides, so it stays visible afterward. The parameterless overload
 * picks the keyboard for the base chosen in Operation's dropdown.
 */
using UnityEngine;

public class Canvas_Manager : MonoBehaviour
{
	[SerializeField] Canvas tastiera10, tastiera2, tastiera8, tastiera16, tastiera20, principale;

	/// <summary>
	/// Guards the one-time reveal of principale and is set before the recursive call, so showing
	/// principale does not recurse again.
	/// </summary>
	private bool indietro=false;

	//Singleton
	public static Canvas_Manager Instance=null;

	private void Awake() {
		Instance=this;
	}
	
	//fa apparire un canvas specifico
	public void canvasAppear(Canvas canvas) {
		allCanvasDisappear();
		if(!indietro) {
			indietro=true;
			canvasAppear(principale);
		}
		canvas.GetComponent<CanvasGroup>().alpha = 1;
		canvas.GetComponent<CanvasGroup>().interactable = true;
		canvas.GetComponent<CanvasGroup>().blocksRaycasts = true;
	}
	
	//fa apparire un canvasche dipende dalla base
	public void canvasAppear() {
		int basePartenza=Operation.Instance.getBase();
		Canvas tastieraDaAttivare=getTastiera(basePartenza);

		allCanvasDisappear();
		if(!indietro) {
			indietro=true;
			canvasAppear(principale);
		}
		tastieraDaAttivare.GetComponent<CanvasGroup>().alpha = 1;
		tastieraDaAttivare.GetComponent<CanvasGroup>().interactable = true;
		tastieraDaAttivare.GetComponent<CanvasGroup>().blocksRaycasts = true;
	}

	//fa scomparire tutti i canvas
	private void allCanvasDisappear() {
		canvasDisappear(tastiera10);
		canvasDisappear(tastiera2);
		canvasDisappear(tastiera8);
		canvasDisappear(tastiera16);
		canvasDisappear(tastiera20);
	}

	//fa scomparire un canvas specifico
	private void canvasDisappear(Canvas canvas) {
			canvas.GetComponent<CanvasGroup>().alpha = 0f;
			canvas.GetComponent<CanvasGroup>().interactable = false;
			canvas.GetComponent<CanvasGroup>().blocksRaycasts = false;
	}

	//fa ritornare il canvas appropriato dalla base di partenza selezionata
	private Canvas getTastiera(int numero) {
		switch (numero) {
			case 10:
				return tastiera10;
			case 2:
				return tastiera2;
			case 8:
				return tastiera8;
			case 16:
				return tastiera16;
			case 20:
				return tastiera20;
			default:
				return null;
		}
	}

}
