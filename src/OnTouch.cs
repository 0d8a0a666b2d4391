using UnityEngine;

/// <summary>
/// Sits on each scene's camera: when a press starts (mouse or finger) it sends OnTouchDown to the
/// collider underneath, unless touch is blocked.
/// </summary>
public class OnTouch : MonoBehaviour
{
	// Objeto bajo el que los juegos colocan sus piezas
	public GameObject Interfaz;

	private bool bloqueado = false;

	void Update ()
	{
		if (bloqueado)
		{
			return;
		}

		if (Input.GetMouseButtonDown (0))
		{
			Tocar (Input.mousePosition);
		}
		else if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began)
		{
			Vector2 posicionToque = Input.GetTouch (0).position;
			Tocar (new Vector3 (posicionToque.x, posicionToque.y, 0f));
		}
	}

	private void Tocar (Vector3 posicionPantalla)
	{
		//Pasamos de la pantalla al mundo y buscamos el collider de ese punto
		Vector3 punto = Camera.main.ScreenToWorldPoint (posicionPantalla);
		Collider2D tocado = Physics2D.OverlapPoint (new Vector2 (punto.x, punto.y));

		if (tocado != null)
		{
			tocado.gameObject.SendMessage ("OnTouchDown", SendMessageOptions.DontRequireReceiver);
		}
	}

	// Bloquea el toque durante unos segundos
	public void BloquearToque (float segundos)
	{
		bloqueado = true;
		Invoke ("DesbloquearToque", segundos);
	}

	// Bloquea el toque hasta que se llame a DesbloquearToque
	public void BloquearToque ()
	{
		bloqueado = true;
	}

	public void DesbloquearToque ()
	{
		bloqueado = false;
	}
}
