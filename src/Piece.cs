using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

public class Piece : MonoBehaviour {
      
    public Transform finalPoint;
    public Transform[] linkActivePoints = new Transform[4];
    public Transform[] linkPassivePoints = new Transform[4];

    private GameObject[] pieces;
    private GameObject winModal;

    //--Mientras un pieza es movido su posicion debe ser reemplazada por baseGuidePos
    private Vector3 baseGuidePos;     
    //--Para comparar la posiciones de las piezas enlace, se requiere en formato vector2(posicion para pieza activa y posicion para pieza pasiva)
    private Vector2 activePositionXY;
    private Vector2 passivePositionXY;
    //--Objeto2D de tipo Raycast donde se ubica el objeto en el entorno
    private RaycastHit2D pieceIsTouchOn;
 
    //--Estados per mitidos en la pieza
    private readonly int ALONE_TOUCHED = 1;
    private readonly int ENSAMBLANDO = 2;
    private readonly int UNIDA = 3;
    private readonly int OWNER = 4;
    private readonly int SLAVE = 5;
    private readonly int ANIMATED = 8;
    private readonly int FINAL = 9;

    public int state;   
    private readonly int SUELTA = 0;  
    public bool isOwner;

    public static float Z_INDEX = 1.0f;
    public static List<Vector2> initPositions = new List<Vector2>(){
            new Vector2(-5.6f,   3.39f),
            new Vector2(-7.89f,  0.91f),
            new Vector2(-5.46f,  0.36f),
            new Vector2(-7.83f, -2.18f),
            new Vector2(-5.29f, -3.37f),
            new Vector2( 5.26f,  2.71f),
            new Vector2( 7.18f,  0.57f),
            new Vector2( 5.24f, -1.31f),
            new Vector2( 7.34f, -3.34f)
    };   

    public AudioClip finalPositionSound;
    public AudioClip joinSound;
    public AudioClip mixSound;
    private AudioSource source;
    
    void Start () {
        state = ANIMATED;
        pieces = GameObject.FindGameObjectsWithTag ("Piece");
        //--Ventana elevente cuando el juego se culmina
        winModal = GameObject.Find ("AlphaWhite");
        //--DoTween inicializacion
        DOTween.Init ();
        //--Audio
        source = GetComponent<AudioSource>();
        //-----------------------------------
        asignInitPosition ();
    }
    
    //--COntrol de los menssajes como TOQUE, DRAG, RELASE
    void Update () {
        //--Detectando toques en moviles
        foreach (Touch touch in Input.touches)
        {
            if (touch.fingerId == 0 && state != ANIMATED)
            {
                HandleTouch(touch.fingerId, Camera.main.ScreenToWorldPoint(touch.position), touch.phase);
            }
        }
        //--Detectando toques en pantallla desde pc
        if (Input.touchCount == 0 && state != ANIMATED)
        {
            if (Input.GetMouseButtonDown(0))
            {
                HandleTouch(10, Camera.main.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Began);
            }
            if (Input.GetMouseButton(0))
            {
                HandleTouch(10, Camera.main.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Moved);
            }
            if (Input.GetMouseButtonUp(0))
            {
                HandleTouch(10, Camera.main.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Ended);
            }
        }
    }
     
    //--MEnssajes de toque o mouse
    private void HandleTouch(int touchFingerId, Vector2 touchPosition, TouchPhase touchPhase)
    {
        switch (touchPhase)
        {
            case TouchPhase.Began:
                pieceIsTouchOn = Physics2D.Raycast(touchPosition, Vector2.zero);
                linkUpPieces();
                establishPiecesZ();
                break;

            case TouchPhase.Moved:
                if (state != FINAL)
                {
                    movePiece(touchPosition);
                }
                break;

            case TouchPhase.Ended:
                if (state == OWNER)
                {
                    state = UNIDA;
                    deactivatingSlavePieces();
                } 
                if (pieceIsTouched() && state != FINAL)
                {
                    if (isNearOfFinalPoint())
                    {
                        source.PlayOneShot(finalPositionSound);
                        asingnFinalPosition();
                    }
                    else
                    {
                        assemblePieces();
                    }
                   
                }
                if (state == ALONE_TOUCHED)
                {
                    state = SUELTA;
                }
                break;
        }
    }

    //--Saber si una pieza fue seleccionada
    private bool pieceIsTouched()
    {
        bool touched = false;
        if (pieceIsTouchOn) {
            if (pieceIsTouchOn.transform.gameObject.name == gameObject.transform.gameObject.name) {
                touched = true;            
            }
        } 
        return touched;
    }

    //--Detectar las pieza situadas que en rededor de cada punto de enlace
    private void linkUpPieces() {
        if (pieceIsTouched () && state == UNIDA) {         
            //--Asigna el estado owner a la pieza seleccionada en cualquier grupo de piezas que se encuentren
            state = OWNER;
            //--Se mira los puntos de enlace de cada pieza dentro del grupo para asiganr el estado slave
            activatingSlavePieces();         
        }
    }
    //--Coloca una pieza al frenete de las demas al hacer un toque sobre ella
    private void establishPiecesZ() {      
        //--Si la pieza fue seleccionada su indice Z aumenta en 1, para colocarla al fretene de las demas
        if (pieceIsTouched ()) {
            if (state == OWNER) {
                float zActivePiece = (transform.position.z * -10);
                if (Z_INDEX > zActivePiece && Z_INDEX < 9) {
                    Z_INDEX = Z_INDEX + (1.0f);
                }
                if (Z_INDEX == 9) {         
                    decreasePiecesZ();
                }                
            }
            if (state == SUELTA) {      
                state = ALONE_TOUCHED;
                float zActivePiece = (transform.position.z * -10);
                if (Z_INDEX > zActivePiece && Z_INDEX < 9) {
                    Z_INDEX = Z_INDEX + (1.0f);
                }
                if (Z_INDEX == 9) {         
                    decreasePiecesZ();
                }                     
            }
        }  
    }

    //--MOvimiento de grupos de piezas o pieza suelta
    private void movePiece(Vector2 touchPosition) {
        if (pieceIsTouched()) {
           //-Cuando una pieza es movida y esta unida con otra, ambas deben ser movidas
            if (state == OWNER) {
                //--Movimiento de grupo de piezas
                moveGroupPieces(touchPosition);
            }               
            //--COlocando la posicion guia a la posicion de la pizza seleccionada y asignado los valores en los ejes x y y con la posicion del toque
            baseGuidePos = transform.position;
            baseGuidePos.x = touchPosition.x;
            baseGuidePos.y = touchPosition.y;  
            //--COlocando cada pieza el frente dependiendo de la selecion que se haga en una pieza, el avance es de 0.1f 
            baseGuidePos.z = Z_INDEX * -0.1f;            
            //--Asignamos la posicion a la pieza seleccionada
            transform.position = baseGuidePos;
        }
    }

    //--Metodo para activar enlace con pieza
    public void activatingSlavePieces() {
       for (int i=0; i < linkActivePoints.Length; i++) { 
            if (linkActivePoints[i] != null) {
                float distanceBetween = 0.0f;
                activePositionXY = linkActivePoints[i].position;
                passivePositionXY = linkPassivePoints[i].position;
                       if (activePositionXY != passivePositionXY && !theyAreSimilar(activePositionXY, passivePositionXY)) {
                        distanceBetween = Vector2.Distance (activePositionXY, passivePositionXY);
                    }
                //--Si se establecen como 0 quiere decir que el punto de enlace esta lo suficiente cerca de su respectiva pareja, debe ser asignado el estado 'SLAVE'
                if (distanceBetween == 0) {
                    string nameOwnerPieceParent = linkActivePoints[i].transform.parent.gameObject.name;
                    string nameSlavePiece = gameObject.transform.gameObject.name;
                    //--El objeto activo debe ser el mismo que el slave, lo que pasa es que al ser enlace necesario que ambos puntos se activen, solo el punto pasivo de la pieza debe ser el mismo
                    if (nameOwnerPieceParent != nameSlavePiece) {
                        if (linkActivePoints[i].transform.parent.GetComponent<Piece>().state == UNIDA) {
                            linkActivePoints[i].transform.parent.GetComponent<Piece>().state = SLAVE;
                            linkActivePoints[i].transform.parent.GetComponent<Piece>().activatingSlavePieces();
                        }
                    } else if (linkPassivePoints[i].transform.parent.GetComponent<Piece>().state == UNIDA) {
                        linkPassivePoints[i].transform.parent.GetComponent<Piece>().state = SLAVE;
                        linkPassivePoints[i].transform.parent.GetComponent<Piece>().activatingSlavePieces();
                    }                                           
                }
            }            
       }      
    }
    //--Metodo para devolver las piezas 'SLAVE' del grupo al estado de unidas
    public void deactivatingSlavePieces() {
        for (int i=0; i < linkActivePoints.Length; i++) { 
            if (linkActivePoints[i] != null) {
                string nameOwnerPieceParent = linkActivePoints[i].transform.parent.gameObject.name;
                string nameSlavePiece = gameObject.transform.gameObject.name;
                //--El objeto activo debe ser el mismo que el slave, lo que pasa es que al ser enlace necesario que ambos puntos se activen, solo el punto pasivo de la pieza debe ser el mismo
                if (nameOwnerPieceParent != nameSlavePiece) {
                    if (linkActivePoints[i].transform.parent.GetComponent<Piece>().state == SLAVE) {
                        linkActivePoints[i].transform.parent.GetComponent<Piece>().state = UNIDA;
                        linkActivePoints[i].transform.parent.GetComponent<Piece>().deactivatingSlavePieces();
                    }
                } else if (linkPassivePoints[i].transform.parent.GetComponent<Piece>().state == SLAVE) {
                    linkPassivePoints[i].transform.parent.GetComponent<Piece>().state = UNIDA;
                    linkPassivePoints[i].transform.parent.GetComponent<Piece>().deactivatingSlavePieces();
                }  
            }      
        }
    }

    //--Mover grupos de piezas que esten totalmente unidas
    public void moveGroupPieces(Vector2 touchPosition) {
        //--Revisando cada punto de enlace de cada pieza
        for (int i=0; i < linkActivePoints.Length; i++) { 
            if (linkActivePoints[i] != null) { 
                string nameOwnerPieceParent = linkActivePoints[i].transform.parent.gameObject.name;
                string nameSlavePiece = gameObject.transform.gameObject.name;
                //--Asignando is es owner el grupo de piezas
                isOwner = true;
                //--El objeto activo debe ser el mismo que el slave, lo que pasa es que al ser enlace necesario que ambos puntos se activen, solo el punto pasivo de la pieza debe ser el mismo
                if (nameOwnerPieceParent != nameSlavePiece) {
                    if (linkActivePoints[i].transform.parent.GetComponent<Piece>().state == SLAVE) {
                        baseGuidePos.x = touchPosition.x + linkPassivePoints[i].transform.localPosition.x;
                        baseGuidePos.y = touchPosition.y + linkPassivePoints[i].transform.localPosition.y;
                        baseGuidePos.x = baseGuidePos.x - linkActivePoints[i].transform.localPosition.x;
                        baseGuidePos.y = baseGuidePos.y - linkActivePoints[i].transform.localPosition.y;
                        //--Coloca la pieza en el frente de todas las demas
                        baseGuidePos.z = Z_INDEX * -0.1f;
                        linkActivePoints[i].transform.parent.transform.position = baseGuidePos;
                        if (!linkActivePoints[i].transform.parent.GetComponent<Piece>().isOwner) {
                            linkActivePoints[i].transform.parent.GetComponent<Piece>().moveGroupPieces(baseGuidePos);
                        }
                    }
                } else  if (linkPassivePoints[i].transform.parent.GetComponent<Piece>().state == SLAVE) {
                    baseGuidePos.x = touchPosition.x + linkActivePoints[i].transform.localPosition.x;
                    baseGuidePos.y = touchPosition.y + linkActivePoints[i].transform.localPosition.y;
                    baseGuidePos.x = baseGuidePos.x - linkPassivePoints[i].transform.localPosition.x;
                    baseGuidePos.y = baseGuidePos.y - linkPassivePoints[i].transform.localPosition.y;
                    //--Coloca la pieza en el frente de todas las demas
                    baseGuidePos.z = Z_INDEX * -0.1f;
                    linkPassivePoints[i].transform.parent.transform.position = baseGuidePos;
                    //--Llamado recursivo revisando si la parea pasiva de poesee mas pieza activas
                    if (!linkPassivePoints[i].transform.parent.GetComponent<Piece>().isOwner) {
                        linkPassivePoints[i].transform.parent.GetComponent<Piece>().moveGroupPieces(baseGuidePos);
                    }                                      
                }
                isOwner = false;
            }
       }  
    }

    //--Validad si se encuentra suficientemente cerca del punto final
    private bool isNearOfFinalPoint(){
        if (transform.position == finalPoint.transform.position)
        {
            return true;
        }
        float distanceBetween = Vector2.Distance(new Vector2(transform.position.x, transform.position.y), new Vector2(finalPoint.transform.position.x, finalPoint.transform.position.y));
        if (distanceBetween < 0.5) {
            return true;
        }
        return false;
    }
    //--Asignando posicion final a la pieza y al grupo al que pertenece
    public void asingnFinalPosition() {
        state = FINAL;
        string nameOwnerPiece =  gameObject.transform.gameObject.name;
        for (int i=0; i < linkActivePoints.Length; i++) { 
            if (linkActivePoints[i] != null) {
                float distanceBetween = 0.0f;
                activePositionXY = linkActivePoints[i].position;
                passivePositionXY = linkPassivePoints[i].position;
                if (activePositionXY != passivePositionXY && !theyAreSimilar(activePositionXY, passivePositionXY)) {
                    distanceBetween = Vector2.Distance (activePositionXY, passivePositionXY);
                }
                string nameSlavePiece = linkActivePoints[i].transform.parent.gameObject.name;
                //--Si se establecen como 0 quiere decir que el punto de enlace esta unido a su pareja, la pieza enlazada tambien va a su posicion final
                if (distanceBetween == 0) {
                    if (nameSlavePiece == nameOwnerPiece) {
                        if (linkPassivePoints[i].transform.parent.GetComponent<Piece>().state != FINAL)
                        {
                            linkPassivePoints[i].transform.parent.GetComponent<Piece>().asingnFinalPosition();
                        }
                    }
                    else
                    {
                        if (linkActivePoints[i].transform.parent.GetComponent<Piece>().state != FINAL)
                        {
                            linkActivePoints[i].transform.parent.GetComponent<Piece>().asingnFinalPosition();
                        }                
                    }                                                
                }
            }
        }
          //--Se asigna los valores en los ejes x y y con la posicion final
        baseGuidePos = transform.position;
        baseGuidePos = finalPoint.transform.position;
        //--Asignamos la posicion a la pieza seleccionada
        transform.position = baseGuidePos;

        if (levelIsComplete()) 
        {
            Invoke("levelComplete", 1.5f);           
        }
    }

    //--Reurn la ventana modal 
    private void levelComplete() {
        winModal.SetActive(true);
    }

    //--Unir piezas en una pieza madre, se requiere regresar la matris de enlaces
    public List<string> assemblePieces() {
        int auxState = state;
        string nameOwnerPieceParent = gameObject.transform.gameObject.name;
        List<string> bondingMatrix = new List<string>();
        bondingMatrix.Add(nameOwnerPieceParent);
        //--Asignadno el estado de la pieza
        state = ENSAMBLANDO;
        //--Ciclo para revisar los punes de enlaces, si este es enlazado la pieza el punto activo se acercara a la respectiva pieza pasiva
        for (int i=0; i < linkActivePoints.Length; i++) { 
            if (linkActivePoints[i] != null) {
                float distanceBetween = 0.0f;
                activePositionXY = linkActivePoints[i].position;
                passivePositionXY = linkPassivePoints[i].position;
                if (activePositionXY != passivePositionXY && !theyAreSimilar(activePositionXY, passivePositionXY)) {
                    distanceBetween = Vector2.Distance (activePositionXY, passivePositionXY);
                }
                string nameSlavePiece = linkActivePoints[i].transform.parent.gameObject.name;
                //--Si se establecen como 0 quiere decir que el punto de enlace esta unido a su pareja, la pieza enlazada tambien se ensambla
                if (distanceBetween == 0) {
                    if (nameSlavePiece == nameOwnerPieceParent) {
                        if (linkPassivePoints[i].transform.parent.GetComponent<Piece>().state != ENSAMBLANDO && !bondingMatrix.Contains(linkPassivePoints[i].transform.parent.gameObject.name)) {                           
                            bondingMatrix.AddRange(linkPassivePoints[i].transform.parent.GetComponent<Piece>().assemblePieces());                           
                        }
                    }
                    else
                    {
                        if (linkActivePoints[i].transform.parent.GetComponent<Piece>().state != ENSAMBLANDO && !bondingMatrix.Contains(linkActivePoints[i].transform.parent.gameObject.name))
                        {
                            bondingMatrix.AddRange(linkActivePoints[i].transform.parent.GetComponent<Piece>().assemblePieces());
                        }                      
                    }                                                
                }
            }
        }
        //--Asignamos de nuevo el valor que tenia la pieza para que el llamado recursivo tena funcionar con el mismo valor
        state = auxState;
        //--Ciclo para revisar los puntos de enlaces y asignarles su correspondiente posicion
        for (int i=0; i < linkActivePoints.Length; i++) { 
            if (linkActivePoints[i] != null) {
                float distanceBetween = 0.0f;
                activePositionXY = linkActivePoints[i].position;
                passivePositionXY = linkPassivePoints[i].position;
                if (activePositionXY != passivePositionXY && !theyAreSimilar(activePositionXY, passivePositionXY)) {
                    distanceBetween = Vector2.Distance (activePositionXY, passivePositionXY);
                }
                string nameSlavePiece = linkActivePoints[i].transform.parent.gameObject.name;
                //--Si el punto de enlace esta cerca de su pareja sin estar unido, las piezas se juntan
                if (distanceBetween < 0.5 && distanceBetween > 0) {
                    if (nameSlavePiece == nameOwnerPieceParent) {
                        if(state == ALONE_TOUCHED) {
                            baseGuidePos.x = linkPassivePoints[i].transform.position.x;
                            baseGuidePos.y = linkPassivePoints[i].transform.position.y;
                            baseGuidePos.x = baseGuidePos.x - linkActivePoints[i].transform.localPosition.x;
                            baseGuidePos.y = baseGuidePos.y - linkActivePoints[i].transform.localPosition.y;
                            transform.position = baseGuidePos;
                            Vector3 passiveParentPos = linkPassivePoints[i].transform.parent.transform.position;
                            passiveParentPos.z = baseGuidePos.z;
                            linkPassivePoints[i].transform.parent.transform.position = passiveParentPos;
                        } else {
                            baseGuidePos.x = linkActivePoints[i].transform.position.x;
                            baseGuidePos.y = linkActivePoints[i].transform.position.y;
                            baseGuidePos.z = linkActivePoints[i].transform.position.z;
                            baseGuidePos.x = baseGuidePos.x - linkPassivePoints[i].transform.localPosition.x;
                            baseGuidePos.y = baseGuidePos.y - linkPassivePoints[i].transform.localPosition.y;
                            baseGuidePos.z = Z_INDEX * -0.1f;
                            linkPassivePoints[i].transform.parent.transform.position = baseGuidePos;
                            Vector3 activeParentPos = linkActivePoints[i].transform.parent.transform.position;
                            activeParentPos.z = Z_INDEX * -0.1f; 
                            linkActivePoints[i].transform.parent.transform.position = activeParentPos;
                            //--Llamado recursivo que enlace pieza madre con las demas
                            linkPassivePoints[i].transform.parent.GetComponent<Piece>().pullLinkPieces();                           
                        }
                        linkPassivePoints[i].transform.parent.GetComponent<Piece>().state = UNIDA;
                    }
                    else
                    {
                        if(state == ALONE_TOUCHED) {
                            baseGuidePos.x = linkActivePoints[i].transform.position.x;
                            baseGuidePos.y = linkActivePoints[i].transform.position.y;
                            baseGuidePos.x = baseGuidePos.x - linkPassivePoints[i].transform.localPosition.x;
                            baseGuidePos.y = baseGuidePos.y - linkPassivePoints[i].transform.localPosition.y;
                            transform.position = baseGuidePos;
                            Vector3 activeParentPos = linkActivePoints[i].transform.parent.transform.position;
                            activeParentPos.z = baseGuidePos.z;
                            linkActivePoints[i].transform.parent.transform.position = activeParentPos;
                        } else {
                            baseGuidePos.x = linkPassivePoints[i].transform.position.x;
                            baseGuidePos.y = linkPassivePoints[i].transform.position.y;
                            baseGuidePos.z = linkPassivePoints[i].transform.position.z;
                            baseGuidePos.x = baseGuidePos.x - linkActivePoints[i].transform.localPosition.x;
                            baseGuidePos.y = baseGuidePos.y - linkActivePoints[i].transform.localPosition.y;
                            baseGuidePos.z = Z_INDEX * -0.1f;
                            linkActivePoints[i].transform.parent.transform.position = baseGuidePos;
                            Vector3 passiveParentPos = linkPassivePoints[i].transform.parent.transform.position;
                            passiveParentPos.z = Z_INDEX * -0.1f; 
                            linkPassivePoints[i].transform.parent.transform.position = passiveParentPos;
                            //--Llamado recursivo que enlace pieza madre con las demas
                            linkActivePoints[i].transform.parent.GetComponent<Piece>().pullLinkPieces();             
                        }
                        linkActivePoints[i].transform.parent.GetComponent<Piece>().state = UNIDA;
                    }
                    //--Asignado la pieza al padre unico
                    source.PlayOneShot(joinSound);
                    state = UNIDA;                    
                }
            }
        }
        //--Se retorna la matriz de enlaces
        return bondingMatrix;
    }
    
    //--Jalar piezas a la pieza madre
    public void pullLinkPieces(){
        string nameOwnerPieceParent = gameObject.transform.gameObject.name;
        for (int i=0; i < linkActivePoints.Length; i++) { 
            if (linkActivePoints[i] != null) {
                float distanceBetween = 0.0f;
                activePositionXY = linkActivePoints[i].position;
                passivePositionXY = linkPassivePoints[i].position;
                //--Calculando distancia entre ambos puntos
                if (activePositionXY != passivePositionXY) {
                    distanceBetween = Vector2.Distance (activePositionXY, passivePositionXY);
                }
                string nameSlavePiece = linkActivePoints[i].transform.parent.gameObject.name;
                //--Si el punto de enlace esta cerca de su pareja sin estar unido, la pieza enlazada se jala
                if (distanceBetween < 0.5 && distanceBetween > 0) {
                    if (nameSlavePiece == nameOwnerPieceParent) {
                        baseGuidePos.x = linkActivePoints[i].transform.position.x;
                        baseGuidePos.y = linkActivePoints[i].transform.position.y;
                        baseGuidePos.z = linkActivePoints[i].transform.position.z;
                        baseGuidePos.x = baseGuidePos.x - linkPassivePoints[i].transform.localPosition.x;
                        baseGuidePos.y = baseGuidePos.y - linkPassivePoints[i].transform.localPosition.y;
                        baseGuidePos.z = Z_INDEX * -0.1f; 
                        linkPassivePoints[i].transform.parent.transform.position = baseGuidePos;
                    }
                    else
                    {
                        baseGuidePos.x = linkPassivePoints[i].transform.position.x;
                        baseGuidePos.y = linkPassivePoints[i].transform.position.y;
                        baseGuidePos.z = linkPassivePoints[i].transform.position.z;
                        baseGuidePos.x = baseGuidePos.x - linkActivePoints[i].transform.localPosition.x;
                        baseGuidePos.y = baseGuidePos.y - linkActivePoints[i].transform.localPosition.y;
                        baseGuidePos.z = Z_INDEX * -0.1f;
                        linkActivePoints[i].transform.parent.transform.position = baseGuidePos;
                    }
                }
            }
        }
    }
       
    private void decreasePiecesZ() {
        foreach(GameObject piece in pieces)
        {
            float zPiece = (piece.transform.position.z * -10);
            if (zPiece > 0 && piece.gameObject.name != gameObject.gameObject.name) {               
                float zLowered = zPiece - 1.0f;
                Vector3 posit = piece.transform.position;
                posit.z = Mathf.Round(zLowered)*-0.1f; 
                piece.transform.position = posit;  
            }
        }
    }    

    //--Saber si el nivel se ha completado
    private bool levelIsComplete() {
        bool end = true;
        GameData.joinedPieces = 0;
        foreach(GameObject piece in pieces)
        {
            if (piece.GetComponent<Piece>().state != FINAL)
            {
                end = false;
            }else
            {
                GameData.joinedPieces += 1;
            }
        }
        return end;
    }

    private Vector3 roundVector (Vector3 vec) {
        vec *= 1000.0f;
        vec = new Vector3(Mathf.Round(vec.x),Mathf.Round(vec.y),Mathf.Round(vec.z));
        vec /= 1000.0f;
        return vec;
    } 

    //--Saber si 2 vectores son similares hasta entre los dos primero digitos, en este caso los valores vienen como los valores de las coordenadas de cada eje
    private bool theyAreSimilar(Vector2 vec1, Vector2 vec2) {  
        vec1 *=100.0f;
        vec2 *=100.0f;
        if (Mathf.Abs(vec1.x - vec2.x) <= 1.5 && Mathf.Abs(vec1.y - vec2.y) <= 1.5) {
            return true;
        } else {
            return false;
        }
    }
    //--Asignando una posicion aleatoria de la matriz de posiciones iniciales
    private void asignInitPosition() {
       int randomPosition = Random.Range(0,initPositions.Count);
       Vector3 posit = transform.position;
       posit = initPositions.ElementAt(randomPosition);
       initPositions.RemoveAt(randomPosition);
       transform.DOMove(posit,1.5f).SetEase(Ease.OutExpo).SetDelay(0.5f).OnComplete(endInitAnimation);  
       if (initPositions.Count == 0) {
          Invoke("playMixSound", 0.5f);
       }
    }

    //--Sonido de mezcla de piezas
    private void playMixSound() {
        source.PlayOneShot(mixSound);
    }

    //--Metodo que se llam al terminar la animacion
    private void endInitAnimation() {
        state = SUELTA;
    }

    //-Reiniciar la matriz de posiciones iniciales 
    public static void resetInitPositions() {
        if (initPositions.Count == 0) {
           initPositions.Add(new Vector2(-5.6f, 3.39f));
           initPositions.Add(new Vector2(-7.89f, 0.91f));
           initPositions.Add(new Vector2(-5.46f, 0.36f));
           initPositions.Add(new Vector2(-7.83f, -2.18f));
           initPositions.Add(new Vector2(-5.29f, -3.37f));
           initPositions.Add(new Vector2(5.26f, 2.71f));
           initPositions.Add(new Vector2(7.18f, 0.57f));
           initPositions.Add(new Vector2(5.24f, -1.31f));
           initPositions.Add(new Vector2(7.34f, -3.34f));
        }
    }

    //--Metodos para poder utilizar Touch en iOS

    public void OnTouchBegan()
    {
    }

    public void OnTouchEnded()
    {     
    }
    public void OnTouchEndedAnywhere()
    {        
    }

    public void OnTouchMovedAnywhere()
    {
    }
    public void OnTouchBeganAnywhere()
    {
    }
}
