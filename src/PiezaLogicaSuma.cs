/*
 * Builds a random addition exercise drawn with counters: two addends and their sum, each laid out
 * as a pattern of pieces over its own box. Start splits Piezas into three fixed pools: indices 0–3
 * for the first addend, 4–8 for the second and 9–17 for the sum. Piezas therefore needs at least
 * 18 entries. Start then calls CrearPiezas, which picks the numbers, gives every piece one random
 * sprite, places the pieces through ModificarPosicionesSuma and decides which box gets the
 * question mark. Reiniciar reruns CrearPiezas after a delay, and MostrarResultados reveals the
 * groups.
 */
using UnityEngine;

public class PiezaLogicaSuma : MonoBehaviour {

	public GameObject[] Piezas;
	public TipoPiezas Tipo;
	public GameObject Interrogante;
	public GameObject Cuadro1;
	public GameObject Cuadro2;
	public GameObject CuadroResultado;
	public int num1;
	public int num2;
	public int solucion;
	public GameObject Nombre;

	GameObject[] Parte1;
	GameObject[] Parte2;
	GameObject[] ParteSol;
	GameObject[] PiezasPosibles;
	int[] posiciones;

	// Use this for initialization
	void Start () {
		// Pool sizes match the largest values CrearPiezas can draw: 4 for the first addend, 5 for
		// the second and 4 + 5 = 9 for the sum. Indexing a pool by its count therefore stays in
		// range.
		Parte1 = new GameObject[4]; //rellenaremos con el max numero posible a la vez para la suma
		Parte2 = new GameObject[5];
		ParteSol = new GameObject[9];	//el mayor resultado posible
		for (int i = 0; i < 4; i++) {
			Parte1[i]=Piezas[i];
		}
		int u = 0;
		for (int i=4; i < 9; i++) {
			Parte2[u]=Piezas[i];
			u++;
		}
		u = 0;
		for (int i = 9; i < 18; i++) {
			ParteSol[u]=Piezas[i];
			u++;
		}
		CrearPiezas ();
	}

	public void Reiniciar(){
		// Invoke finds CrearPiezas by its name string, so renaming that method means changing this
		// string too. The new exercise appears two seconds after the call.
		Invoke ("CrearPiezas", 2);
	}

	void CrearPiezas() {
		//Desactivamos las que estaban y el interrogante y mostramos de nuevo
		Interrogante.SetActive (true);
		// Every piece is hidden first, so only the counters activated further down for this round
		// stay visible.
		for (int i = 0; i < Piezas.Length; i++) {
			Piezas[i].SetActive(false);
		}
		//Primero numeros
		num1 = Random.Range (1, 5);
		num2 = Random.Range (1, 6);
		solucion = num1 + num2;
		//Establecemos el numero de cada cuadrado
		Cuadro1.GetComponent<CuadroLogica> ().SetCantidad (num1);
		Cuadro2.GetComponent<CuadroLogica> ().SetCantidad (num2);
		CuadroResultado.GetComponent<CuadroLogica> ().SetCantidad (solucion);

		//Cogemos las piezas posibles del juego
		if (DatosJuego.CentroDatos().getTipoPiezas() == TipoPiezas.NUMEROS) {
			PiezasPosibles = DatosJuego.CentroDatos ().EstablecerPiezasPosiblesDefinido (PiezasPosibles, TipoPiezas.COLORES);
		} else {
			PiezasPosibles = DatosJuego.CentroDatos ().EstablecerPiezasPosiblesCantidad (PiezasPosibles);
		}

		//Establecemos la imagen de las piezas
		int rand1 = Random.Range (0, PiezasPosibles.Length);
		for (int i = 0; i < Piezas.Length; i++) {
			Piezas[i].GetComponentInChildren<SpriteRenderer>().sprite=(PiezasPosibles[rand1].GetComponent<SpriteRenderer> ().sprite);
		}
		// Dropping the array reference before Resources.UnloadUnusedAssets lets sprites no longer
		// in use be unloaded.
		PiezasPosibles = null;
		Resources.UnloadUnusedAssets ();


		// Positions are computed while solucion still holds the sum, before the hidden-operand
		// branch below may overwrite it.
		ModificarPosicionesSuma ();
		//Decidir si ocultar o no piezas de la operacion
		if (Camera.main.GetComponent<CrearLogicas>().contador < 5) {

			// While the CrearLogicas counter is below 5, only the addends are drawn and the
			// question mark sits on the result box, with the sum pieces left hidden.
			for (int i = 0; i < num1; i++) {
				Parte1[i].SetActive(true);
			}
			for (int i = 0; i < num2; i++) {
				Parte2[i].SetActive(true);
			}
			// The question mark takes the box's x and y but z = 1, the same depth every counter
			// uses.
			Interrogante.transform.position=new Vector3(CuadroResultado.transform.position.x,
			                                            CuadroResultado.transform.position.y, 1f);
		} else {
			//Random de que quitar y establecer posicion del interrogante
			bool oculto1 = false, oculto2 = false, oculto3 = false;
			// From a counter of 5 on, one of the three boxes is hidden with equal odds: n = 0, 1
			// or 2 hides the first addend, the second addend or the result.
			int n = Random.Range (0, 3);
			if (n == 0) {
				oculto1 = true;
			} else if (n == 1) {
				oculto2 = true;
			} else {
				oculto3 = true;
			}

			if (oculto1) {
				for (int i = 0; i < num2; i++) {
					Parte2[i].SetActive(true);
				}
				for (int i = 0; i < solucion; i++) {
					ParteSol[i].SetActive(true);
				}
				// solucion is replaced by the missing value, so from here it holds the answer
				// rather than the sum. For example, num1 = 3 and num2 = 4 shows 4 and 7 pieces and
				// leaves solucion = 3, the value MostrarResultados later reads.
				solucion = num1;
				Interrogante.transform.position=new Vector3(Cuadro1.transform.position.x,
				                                            Cuadro1.transform.position.y, 1f);

			} else if (oculto2) {
				for (int i = 0; i < num1; i++) {
					Parte1[i].SetActive(true);
				}
				for (int i = 0; i < solucion; i++) {
					ParteSol[i].SetActive(true);
				}
				solucion = num2;
				Interrogante.transform.position=new Vector3(Cuadro2.transform.position.x,
				                                            Cuadro2.transform.position.y, 1f);
			} else if (oculto3) {
				for (int i = 0; i < num1; i++) {
					Parte1[i].SetActive(true);
				}
				for (int i = 0; i < num2; i++) {
					Parte2[i].SetActive(true);
				}
				Interrogante.transform.position=new Vector3(CuadroResultado.transform.position.x,
				                                            CuadroResultado.transform.position.y, 1f);
			}
		}
		
		
	}

	/// <summary>
	/// Arranges each group around the centre of its box with a step of 0.8. One piece goes at the
	/// centre, two sit side by side, three form two below and one above, four take the corners, and
	/// five take the corners plus the centre.
	/// </summary>
	void ModificarPosicionesSuma() {
		//Para la posicion uso de un cuadroLogica
		Vector3 pos = Cuadro1.transform.position;
		float distancia = 0.8f;
		if (num1 == 1) {
			Parte1[0].transform.position=new Vector3(pos.x, pos.y, 1f);
		} else if(num1 == 2) {
			Parte1[0].transform.position=new Vector3(pos.x-distancia, pos.y, 1f);
			Parte1[1].transform.position=new Vector3(pos.x+distancia, pos.y, 1f);
		} else if(num1 == 3) {
			Parte1[0].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			Parte1[1].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			Parte1[2].transform.position=new Vector3(pos.x, pos.y+distancia, 1f);
		} else if(num1 == 4) {
			Parte1[0].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			Parte1[1].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			Parte1[2].transform.position=new Vector3(pos.x-distancia, pos.y+distancia, 1f);
			Parte1[3].transform.position=new Vector3(pos.x+distancia, pos.y+distancia, 1f);
		}
		// Example: num2 = 5 with Cuadro2 at (2, 0) puts pieces at (1.2, -0.8), (2.8, -0.8), (1.2,
		// 0.8), (2.8, 0.8) and (2, 0).
		pos = Cuadro2.transform.position;
		if (num2 == 1) {
			Parte2[0].transform.position=new Vector3(pos.x, pos.y, 1f);
		} else if(num2 == 2) {
			Parte2[0].transform.position=new Vector3(pos.x-distancia, pos.y, 1f);
			Parte2[1].transform.position=new Vector3(pos.x+distancia, pos.y, 1f);
		} else if(num2 == 3) {
			Parte2[0].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			Parte2[1].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			Parte2[2].transform.position=new Vector3(pos.x, pos.y+distancia, 1f);
		} else if(num2 == 4) {
			Parte2[0].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			Parte2[1].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			Parte2[2].transform.position=new Vector3(pos.x-distancia, pos.y+distancia, 1f);
			Parte2[3].transform.position=new Vector3(pos.x+distancia, pos.y+distancia, 1f);
		} else if(num2 == 5) {
			Parte2[0].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			Parte2[1].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			Parte2[2].transform.position=new Vector3(pos.x-distancia, pos.y+distancia, 1f);
			Parte2[3].transform.position=new Vector3(pos.x+distancia, pos.y+distancia, 1f);
			Parte2[4].transform.position=new Vector3(pos.x, pos.y, 1f);
		}
		pos = CuadroResultado.transform.position;
		// A sum of 1 cannot be drawn, so the sum layouts start at 2.
		if (solucion == 2) {
			ParteSol[0].transform.position=new Vector3(pos.x-distancia, pos.y, 1f);
			ParteSol[1].transform.position=new Vector3(pos.x+distancia, pos.y, 1f);
		} else if (solucion == 3) {
			ParteSol[0].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			ParteSol[1].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			ParteSol[2].transform.position=new Vector3(pos.x, pos.y+distancia, 1f);
		} else if (solucion == 4) {
			ParteSol[0].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			ParteSol[1].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			ParteSol[2].transform.position=new Vector3(pos.x-distancia, pos.y+distancia, 1f);
			ParteSol[3].transform.position=new Vector3(pos.x+distancia, pos.y+distancia, 1f);
		} else if (solucion == 5) {
			ParteSol[0].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			ParteSol[1].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			ParteSol[2].transform.position=new Vector3(pos.x-distancia, pos.y+distancia, 1f);
			ParteSol[3].transform.position=new Vector3(pos.x+distancia, pos.y+distancia, 1f);
			ParteSol[4].transform.position=new Vector3(pos.x, pos.y, 1f);
		} else if (solucion == 6) {
			// From 6 upward the sum uses two rows of three at y ± 0.8. Seven adds the centre,
			// eight adds two pieces at x ± 0.4 on the middle row, and nine fills the whole 3 × 3
			// grid.
			ParteSol[0].transform.position=new Vector3(pos.x-distancia, pos.y+distancia, 1f);
			ParteSol[1].transform.position=new Vector3(pos.x+distancia, pos.y+distancia, 1f);
			ParteSol[2].transform.position=new Vector3(pos.x, pos.y+distancia, 1f);
			ParteSol[3].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			ParteSol[4].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			ParteSol[5].transform.position=new Vector3(pos.x, pos.y-distancia, 1f);
		} else if (solucion == 7) {
			ParteSol[0].transform.position=new Vector3(pos.x-distancia, pos.y+distancia, 1f);
			ParteSol[1].transform.position=new Vector3(pos.x+distancia, pos.y+distancia, 1f);
			ParteSol[2].transform.position=new Vector3(pos.x, pos.y+distancia, 1f);
			ParteSol[3].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			ParteSol[4].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			ParteSol[5].transform.position=new Vector3(pos.x, pos.y-distancia, 1f);
			ParteSol[6].transform.position=new Vector3(pos.x, pos.y, 1f);
		} else if (solucion == 8) {
			ParteSol[0].transform.position=new Vector3(pos.x-distancia, pos.y+distancia, 1f);
			ParteSol[1].transform.position=new Vector3(pos.x+distancia, pos.y+distancia, 1f);
			ParteSol[2].transform.position=new Vector3(pos.x, pos.y+distancia, 1f);
			ParteSol[3].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			ParteSol[4].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			ParteSol[5].transform.position=new Vector3(pos.x, pos.y-distancia, 1f);
			ParteSol[6].transform.position=new Vector3(pos.x-(distancia/2f), pos.y, 1f);
			ParteSol[7].transform.position=new Vector3(pos.x+(distancia/2f), pos.y, 1f);
		} else if (solucion == 9) {
			ParteSol[0].transform.position=new Vector3(pos.x-distancia, pos.y+distancia, 1f);
			ParteSol[1].transform.position=new Vector3(pos.x+distancia, pos.y+distancia, 1f);
			ParteSol[2].transform.position=new Vector3(pos.x, pos.y+distancia, 1f);
			ParteSol[3].transform.position=new Vector3(pos.x-distancia, pos.y-distancia, 1f);
			ParteSol[4].transform.position=new Vector3(pos.x+distancia, pos.y-distancia, 1f);
			ParteSol[5].transform.position=new Vector3(pos.x, pos.y-distancia, 1f);
			ParteSol[6].transform.position=new Vector3(pos.x-distancia, pos.y, 1f);
			ParteSol[7].transform.position=new Vector3(pos.x+distancia, pos.y, 1f);
			ParteSol[8].transform.position=new Vector3(pos.x, pos.y, 1f);
		}
	}
	
	/// <summary>
	/// Hides the question mark and activates the first num1, num2 and solucion pieces of each pool.
	/// In hidden-operand rounds solucion is the answer set in CrearPiezas, not the sum.
	/// </summary>
	public void MostrarResultados() {
		Interrogante.SetActive (false);
		for (int i = 0; i < num1; i++) {
			Parte1[i].SetActive(true);
		}
		for (int i = 0; i < num2; i++) {
			Parte2[i].SetActive(true);
		}
		for (int i = 0; i < solucion; i++) {
			ParteSol[i].SetActive(true);
		}
	}

}
