using UnityEngine;

[System.Serializable]
public class MiniMap : MonoBehaviour {
	public static         bool mapOpen = false;
	/// <summary>
	/// Shared press counter for the toggle key. It cycles 1, 2, 3 and then resets to 0 on the third
	/// press.
	/// </summary>
	public static         int count = 0;
	public        bool    disableCamera          = false;
	public        Camera  cameraJeep;
	public        GameObject target;            // Objeto que será monitorado pelo minimapa
	private       int     height               = 120; // Quanto maior o número mais alto será o minimapa
	public        bool    rotateWithTarget      = true; // O bolean abaixo ativa e desativa a rotação do minimapa em relação a posição do jogador/carro
	public        int     scrollSensitivity    = 10;    // Controla o quão sensível deverá ser o uso do scroll do mouse para aumentar ou diminuir a altura do minimapa. Quanto maior o número, mais sensível (muda a altura abruptamente)
	public        GUITexture guiMaximizado;
	public        GUITexture guiMinimizado;
	public        GUITexture guiWheel;
	/// <summary>
	/// Not read anywhere in this class.
	/// </summary>
	private       object timePoint;
	
	
    // Variáveis para salvar o status do mini mapa
	
	private bool isMaximized					= false;
	private bool isMinimized					= false;
	private bool isDisabled						= false;
	
	public void Start(){
		Screen.showCursor   = false;
		guiMaximizado.enabled = false;
        guiMinimizado.enabled = false;
        guiWheel.enabled      = false;
        isDisabled            = true;
		isMaximized           = false;
		isMinimized           = false;
		mapOpen               = false;
		// The map camera starts off; the first toggle press turns it on.
		this.transform.GetComponent<Camera>().enabled = false;
        height                = 120;
	}
	// Função para controlar a altura e a rotação da câmera do minimapa e em relação ao jogador
	public void Update() {
		if (Input.GetButtonDown("MinimapToggle")) {
			count +=1;
			toggleMinimap();
		}	
		float mw;
		// Pegar a posição do objeto que será monitorado em ordem de fazê-lo ficar posicionado no centro da câmera
		Vector3 position = this.transform.position;
		position.x = target.transform.position.x;
		position.z = target.transform.position.z;
		// Sits height units above the target, so the target stays centred.
		position.y = target.transform.position.y + height;
		this.transform.position = position;
		// Verifica se o bolean de rotação com o jogador está ativado e utiliza a rotação do objeto em questão para "rodar" a câmera do minimapa
		if(rotateWithTarget && mapOpen == false){	
		    Vector3 angles = this.transform.eulerAngles;
		    angles.y = target.transform.eulerAngles.y;
		    this.transform.eulerAngles = angles;
		}
		
		mw = Input.GetAxis("Mouse ScrollWheel"); // Medir e verificar o movimento do Mouse Wheel
		
		// Verificar se o movimento do mouse wheel é para cima, ou para baixo. Ou seja, se a altura vai aumentar ou diminuir
		// O if verifica também se a altura está dentro dos limites permitidos
	    if(mw < 0 & height < 180){
			height += scrollSensitivity;
			saveHeight();
		}
		else if(mw > 0 & height > 60){
			height -= scrollSensitivity;
			saveHeight();
	    }
		    
	}
	 /// <summary>
	 /// Press 1 shows the small map and press 2 maximises it. On press 3 mapOpen is forced true, so
	 /// the else branch sets isMaximized again while the camera stays off.
	 /// </summary>
	 public void toggleMinimap(){
            if(count == 1 || count == 2){
				this.transform.GetComponent<Camera>().enabled = true;
				isDisabled = false;
            }
			if(count == 3){
				count = 0;
				mapOpen = true;
				isDisabled = true;
				isMaximized           = false;
			    isMinimized           = false;
			    this.transform.GetComponent<Camera>().enabled = false;
				
			}
		    if(mapOpen == false){
				isMinimized           = true;
			    isMaximized           = false;
			    // pixelRect is in screen pixels: a 128x96 inset placed 5 px from the left.
			    camera.pixelRect      = new Rect(5,373,128,96);
				mapOpen               = true;
				PlayerPrefs.SetInt("mapOpen",0);
			}else{
				
				isMaximized           = true;
			    isMinimized           = false;
			    // rect uses normalised viewport coordinates, so this fills the whole screen.
			    camera.rect           = new  Rect(0,0,1,1);
			    mapOpen               = false;
				PlayerPrefs.SetInt("mapOpen",1);
			}
       }
	/// <summary>
	/// The checks run in order, so isDisabled and disableCamera take precedence over the earlier
	/// states.
	/// </summary>
	public void OnGUI() {
		
		if(isMaximized == true){
		    cameraJeep.enabled    = false;
			guiWheel.enabled      = true;
			guiMinimizado.enabled = false;
			guiMaximizado.enabled = true;
		}
		
		if(isMinimized == true){
			
		    cameraJeep.enabled    = true;
			guiWheel.enabled      = false;
			guiMaximizado.enabled = false;
			guiMinimizado.enabled = true;
		}
		
		if(isDisabled == true){
		    cameraJeep.enabled    = true;
			guiWheel.enabled      = false;
			guiMaximizado.enabled = false;
			guiMinimizado.enabled = false;	
		}
		if(disableCamera == true){
			cameraJeep.enabled    = true;
			guiWheel.enabled      = false;
			guiMaximizado.enabled = false;
			guiMinimizado.enabled = false;
			isDisabled            = true;
		}
		
	}
	public void saveHeight ()
        {
          // The map camera is orthographic, so height also sets the visible area: 120 shows 240
          // world units vertically.
          camera.orthographicSize = height;
        }
}
