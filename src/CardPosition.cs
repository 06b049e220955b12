/*
 * Animates one drawn card each frame. The card slides along x toward the end point CardDeck set,
 * then snaps to it. It is also turned around the y axis, showing the front sprite below 90 degrees
 * and the back sprite at 90 or more. The static moving flag is written by every card's Update.
 */
using UnityEngine;

public class CardPosition : MonoBehaviour {

	public int cardNumber;
	public float x;
	public float y;
	public float axisY;
	public float endX;
	public float endY;
	public float drawSpeed;
	bool isDrawCard;
    bool isAnimatingFlip;
	/// <summary>
	/// Shared by all cards, so it holds whatever the last card to update in the frame wrote.
	/// </summary>
	static bool isMoving = false;
	SpriteRenderer renderer;

	public Sprite cardFront;
	public Sprite cardBack;

	public ResultDraw result;

	// Use this for initialization
	void Start () {
		isMoving = false;
		renderer = gameObject.GetComponent <SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		distribute (isDrawCard);
	}

	public void setX(float x) {
		this.x = x;
	}

	public void setY(float y) {
		this.y = y;
	}

	public void setAxisY(float axisY) {
		this.axisY = axisY;
	}

	public void setEndPositionX(float endX) {
		this.endX = endX;
	}

	public void setEndPositionY(float endY) {
		this.endY = endY;
	}

	public void setDrawSpeed(float drawSpeed) {
		this.drawSpeed = drawSpeed;
	}

	public void setDrawFromDeck(bool isDrawCard) {
		this.isDrawCard = isDrawCard;
	}

	public void setCardNumber(int cardNumber) {
		this.cardNumber = cardNumber;
	}

	public int getCardNumber() {
		return cardNumber;
	}

    public void enableCardFlip(bool isAnimatingFlip) {
        this.isAnimatingFlip = isAnimatingFlip;
    }
	

	/// <summary>
	/// The card moves only while its x is greater than endX, stepping x by drawSpeed. It therefore
	/// approaches endX only with a negative speed. Once at or left of endX, it snaps to (endX,
	/// endY).
	/// </summary>
	private void distribute(bool isDrawFromDeck) {
			if (transform.position.x > endX) {
					x+= drawSpeed;

					transform.position = new Vector3(x, y, transform.position.z);
					isMoving = true;
			} else {
					transform.position = new Vector3 (endX, endY, transform.position.z);
					isMoving = false;
			}

            // Flips only when both flags are set. axisY drops by drawSpeed each frame and clamps
            // at 0, so a card starting at 180 turns face up once it passes below 90.
            if (isDrawFromDeck && isAnimatingFlip) {
                if (axisY > 0)
                {
                    axisY -= drawSpeed;

                }
                else
                {
                    axisY = 0;
                }

                renderer.sprite = cardFront;
            }

        if (axisY < 90)
        {
            renderer.sprite = cardFront;
        }
        else
        {
            renderer.sprite = cardBack;
        }

				transform.rotation = Quaternion.Euler(0, axisY, 0);
	}

	public static bool isCardMoving() {
		return isMoving;
	}
}
