using UnityEngine;
using Xunit;

public class SelectionTests
{
	[Fact]
	public void Job3_BuyingAGunChargesUnlocksAndKeepsBothAfterARestart()
	{
		SelectionScreen s = new SelectionScreen();
		Constants.currentWeapon = 1;
		s.shop.DisplayCurrentWeapon();
		s.shop.OnBuyButtonPressed();
		Assert.True(s.shop.BuyConfirmationBox2.gameObject.activeSelf);
		Assert.False(s.shop.outOfCashPanel.gameObject.activeSelf);

		s.shop.confirmGunPurchase();
		Assert.Equal(50, Constants.CurrentBalance);
		Assert.True(s.shop.guns[1].unlocked);
		Assert.Equal("UNLOCKED", s.shop.weaponPrice.text);
		Assert.False(s.shop.BuyConfirmationBox2.gameObject.activeSelf);

		SelectionScreen again = new SelectionScreen(false);
		Assert.Equal(50, Constants.CurrentBalance);
		Assert.True(again.shop.guns[1].unlocked);
		Assert.False(again.shop.guns[2].unlocked);
	}
}
