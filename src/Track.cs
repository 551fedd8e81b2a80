/*
 * Shows one track row. SetInfo fills in the title and singer, keeps the id, and downloads the
 * thumbnail through WWW into a sprite. A click or Sing stores the title and id in Var and hands
 * over to TrackUI.onClickSing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
public class Track : MonoBehaviour,IPointerClickHandler {
	public Text videoName;
	public Text singerName;
	public Image videoThumb;
	string videoId;
	string thumbUrl;
	string videoTitle;
	Sprite thumbSprite;

	public void SetInfo(string name,string singer,string id, string thumb){
		videoTitle = videoName.text = name;
		singerName.text = singer;
		videoId = id;
		thumbUrl = thumb;
		LoadThumbnail();
		
	}

	public void LoadThumbnail(){
		StartCoroutine(DownloadThumb());
	}
	IEnumerator DownloadThumb(){
		
		WWW www = new WWW(thumbUrl);
		yield return www; 
		// The 100×100 size is only a starting size, because LoadImageIntoTexture resizes the
		// texture to the downloaded image.
		Texture2D thumb = new Texture2D(100, 100);
        www.LoadImageIntoTexture(thumb);
		www.Dispose();
		// The thumbnail of the row's last search is released before its replacement is shown.
		if (thumbSprite != null) { Destroy(thumbSprite.texture); Destroy(thumbSprite); }
		videoThumb.sprite = thumbSprite = Sprite.Create(thumb,new Rect(0,0,thumb.width,thumb.height),new Vector2(0.5f,0.5f),100);
	}
	public void onClickSing(){
		Var.nameTrack = videoTitle;
		Var.videoID = videoId;
		FindObjectOfType<TrackUI>().onClickSing();
	}
	public void OnPointerClick(PointerEventData eventData){
		onClickSing();
	}
}
