using UnityEngine;

public class ShadowController : MonoBehaviour {
    public tk2dSprite sprite;

	private bool isActiveChange = false;
	private float changeDelta;
	private GameData gameData;

	// 绑定玩家状态回调
	void OnEnable()
	{
        gameData = GameData.Instance;
        gameData.PlayerStateChangeEvent += PlayerStateChange;
	}

	// 解除绑定 (from the GameData it was bound to, which a scene change may already have destroyed)
	void OnDisable()
	{
        gameData.PlayerStateChangeEvent -= PlayerStateChange;
	}

	// 玩家状态切换回调
	private void PlayerStateChange(PlayerState playerState)
	{
		//人物为起跳状态，阴影可随着缩放
		switch(playerState)
		{
		case PlayerState.Jump: case PlayerState.PreSpringJump: case PlayerState.PreFly:
			isActiveChange = true;
			break;
		case PlayerState.Null:
			isActiveChange = false;
			// Null restores the resting shadow: unit scale at the fixed offset that LateUpdate
			// also uses for x and z.
			transform.localScale = Vector3.one;
			transform.localPosition = new Vector3(-0.1f, 0, -0.3f);
			break;
		}
	}

	// Update is called once per frame
    void LateUpdate()
    {
        if(!isActiveChange)
            return;

		// 缩放 = [人物y坐标 * 0.5 + 1缩放基础倍]
        changeDelta = PlayerController.Instance.transform.localPosition.y * 0.5f;

        // 位置 = [-0.1, -人物y坐标, -0.3]
        transform.localPosition = new Vector3(
            -0.1f, -PlayerController.Instance.transform.localPosition.y, -0.3f);
        // 缩放 = [人物y坐标*0.5, 人物y坐标*0.5, 人物y坐标*0.5] + [1,1,1]
        transform.localScale = new Vector3(changeDelta, changeDelta, changeDelta) + Vector3.one;

        // 颜色 [R,G,B,Alpha]
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, (1 - changeDelta));
	}
}
