/*
 * Runs the enemy projectiles and item pickups kept in the 80-slot co_em pool, and places platforms
 * in the 100-slot co_yuka pool. setEnemyMissile claims a free slot (con==0), turns mirrored or
 * variant codes into a base con plus direction or speed, and increments em_total. moveEnemyMissile
 * runs once per frame over every live slot: it updates sprite and position, frees slots that leave
 * the view or hit terrain, and tests contact with co_my while co_my.con is in 100..199. em_total
 * has to be decremented exactly once whenever a slot goes back to con 0. checkHCourse returns a
 * left (0) or right (1) choice for an enemy at (ex,ey).
 */
using System;
namespace MasaoXNALibrary{internal partial class MainProgram{

/*=============================================
□■□
自分と指定座標の左右位置関係を調べる
=============================================*/
private int checkHCourse(int ex,int ey){
// Returns 0 straight away when co_my.con is outside 100..199.
int a=0;
if(co_my.con<100 || co_my.con>=200){ return a; }
// Same tile row: rows come from (y+15)/32, so y=40 and y=50 both give row 1, and the choice is 0
// when co_my.x < ex+16, otherwise 1.
if((co_my.y+15)/32==(ey+15)/32){
if(co_my.x<ex+16){
a=0;
}else{
a=1;
}
return a;
}
if(Math.Abs(co_my.y-ey)<=63){
if(co_my.x<ex+16){
a=0;
}else{
a=1;
}
}else
if(Math.Abs(co_my.y-ey)<=159){
if(co_my.x<ex+16){
a=1;
}else{
a=0;
}
}else{
if(co_my.x<ex+16){
a=0;
}else{
a=1;
}
}
// The first guess is then checked by scanning up to 31 tiles from the enemy's tile
// (t_x=(ex+15)/32, t_y=(ey+10)/32; ex=100, ey=200 gives tile 3,6). When no success code is found,
// including when the loop runs out, the other side is returned.
int i,  cc,cc2,  t_x,t_y;
bool b;
if(a==0){
/*左に自分がいる*/
if(co_my.y<ey){
/*自分が上にいる*/
t_x=(ex+15)/32;
t_y=(ey+30-20)/32;
b=false;
for(i=1; i<=31; i++){
cc=fmap.getChipCode(t_x-i,  t_y,  0);
if(cc>=20 || cc==18){
b=false;
break; 
}else
if(cc==10){
b=true;
break; 
}else
if(cc==19){
b=true;
break; 
}
cc2=fmap.getChipCode(t_x-i,  t_y+1,  0);
if(cc2<=9){ /*穴*/
b=false;
break; 
}
}
if(b==true){
return a;
}else{
a=1;
return a;
}
}else{
// Player not above: the scan fails on any code of 18 and up in the row. It succeeds as soon as the
// tile below has code 15 or less.
t_x=(ex+15)/32;
t_y=(ey+30-20)/32;
b=false;
for(i=1; i<=31; i++){
cc=fmap.getChipCode(t_x-i,  t_y,  0);
if(cc>=18){
b=false;
break; 
}
cc2=fmap.getChipCode(t_x-i,  t_y+1,  0);
if(cc2<=15){
b=true;
break; 
}
}
if(b==true){
return a;
}else{
a=1;
return a;
}
}
}else{
/*右に自分がいる*/
if(co_my.y<ey){
/*自分が上にいる*/
t_x=(ex+15)/32;
t_y=(ey+30-20)/32;
b=false;
for(i=1; i<=31; i++){
cc=fmap.getChipCode(t_x+i,  t_y,  0);
// The rightward scan swaps the two codes: 18 counts as success and 19 counts as blocking.
if(cc>=19){
b=false;
break; 
}else
if(cc==10){
b=true;
break; 
}else
if(cc==18){
b=true;
break; 
}
cc2=fmap.getChipCode(t_x+i,  t_y+1,  0);
if(cc2<=9){ /*穴*/
b=false;
break; 
}
}
if(b==true){
return a;
}else{
a=0;
return a;
}
}else{
t_x=(ex+15)/32;
t_y=(ey+30-20)/32;
b=false;
for(i=1; i<=31; i++){
cc=fmap.getChipCode(t_x+i,  t_y,  0);
if(cc>=18){
b=false;
break; 
}
cc2=fmap.getChipCode(t_x+i,  t_y+1,  0);
if(cc2<=15){
b=true;
break; 
}
}
if(b==true){
return a;
}else{
// Right is blocked or unconfirmed, so turn left.
a=0;
return a;
}
}
}
}

/*================================
敵の弾セット
================================*/
public void setEnemyMissile(int con,int x,int y){
int i;
// Takes the first free slot. When all 80 are in use the request is dropped and em_total stays
// unchanged.
for(i=0; i<80; i++){
if(co_em[i].con==0){
break;
}
}
if(i>=80){ return; }
em_total++;

int  di,abdi;
CharacterObject co=co_em[i];
co.init();
co.con=con; co.x=x; co.y=y;
switch(con){

/*モズ*/
case 500:
co.direction=0;
gs.playR(20);
break;
case 510:
co.direction=0;
break;
case 520:
co.direction=0; co.vx=-50; co.vy=-130;
co.x-=5; co.y-=13;
break;
case 550:
// Codes 550/560/570 become 500/510/520 with direction 1. 570 also mirrors vx and the x offset of
// 520.
co.con=500; co.direction=1;
gs.playR(20);
break;
case 560:
co.con=510; co.direction=1;
break;
case 570:
co.con=520; co.direction=1; co.vx=50; co.vy=-130;
co.x+=5; co.y-=13;
break;

/*マシンガン*/
case 1000:
// kx/ky hold position in tenths of a pixel, so a velocity of 70 moves 7 px per frame.
co.kx=co.x*10; co.ky=co.y*10;
// With co_my.con outside 100..199 the shot is cancelled, and em_total is rolled back right away.
if(co_my.con<100 || co_my.con>=200){
co.con=0;
em_total--;
break;
}
gs.playR(10);
// Aims at (co_my.x, co_my.y+4) at a speed of 70. Example: dx=30, dy=40 gives di=2500 and abdi=50,
// so vx=42 and vy=56. Below 8 px the shot goes horizontally, so the division always has abdi of at
// least 8.
di=(int)(Math.Pow(co_my.x-co.x,2)+Math.Pow(co_my.y+4-co.y,2));
if(di>=4){
abdi=(int)(Math.Sqrt(di));
}else{
abdi=2;
}
if(abdi<8){
if(co.x>=co_my.x){ co.vx=-80; }else{ co.vx=80; }
co.vy=0;
}else{
co.vx=(co_my.x-co.x)*70/abdi;
co.vy=(co_my.y+4-co.y)*70/abdi;
}
break;

/*シャボン*/
case 1100:
co.kx=co.x*10; co.ky=co.y*10;
co.vy=-87; 
// vx is 20+5*ranInt(5). It is negated when co_my.x <= co.x+32.
i=ranInt(5); co.vx=20+i*5;
if(co_my.x<=co.x+32){ co.vx*=-1; }
break;

/*アザラシ*/
case 1200:
co.vx=-50;
break;
case 1250:
co.con=1200; co.vx=50;
break;

/*ピューマ砲弾*/
case 1300:
co.vx=-30; co.vy=-100;
break;
case 1350:
co.con=1300; co.vx=30; co.vy=-100;
break;

/*魚投擲*/
case 1400:
co.vx=-22; co.direction=0;
break;
case 1450:
co.con=1400; co.direction=1; co.vx=22;
break;

/*クモ糸*/
case 1600:
co.kx=co.x*10; co.ky=co.y*10;
co.vy=-68;
i=ranInt(46);
// vx is -36+ranInt(46). The kx+=vx below moves one horizontal step ahead before the first move.
co.vx=-36+i;
co.kx+=co.vx;
break;
case 1610:
co.con=1600; co.kx=co.x*10; co.ky=co.y*10; co.vy=-52;
i=ranInt(9);
co.vx=-12+i;
co.kx+=co.vx;
break;
case 1650:
co.con=1600; co.kx=co.x*10; co.ky=co.y*10; co.vy=-68;
i=ranInt(46);
co.vx=36-i;
co.kx+=co.vx;
break;
case 1660:
co.con=1600; co.kx=co.x*10; co.ky=co.y*10; co.vy=-52;
i=ranInt(9);
co.vx=12-i;
co.kx+=co.vx;
break;

/*レーザー砲*/
case 1700:
co.kx=co.x*10; co.ky=co.y*10;
// c4 starts at 8 and grows in moveEnemyMissile until the shot is aimed.
co.c4=8; /*直径*/
if(co_my.con<100 || co_my.con>=200){
co.con=0;
em_total--;
break;
}
co.vx=-40;
co.vy=0;
gs.playR(18);
break;

}
}

public void setEnemyMissile(int con,int x,int y,int vx,int vy){
int i;
for(i=0; i<80; i++){
if(co_em[i].con==0){
break;
}
}
if(i>=80){ return; }
em_total++;

CharacterObject co=co_em[i];
co.init();
co.con=con; co.x=x; co.y=y;
switch(con){

/*斜めクモ糸*/
case 1500:
case 1510:
co.kx=co.x*10; co.ky=co.y*10;
co.vx=vx; co.vy=vy;
break;

/*三日月*/
case 1800:
co.kx=co.x*10; co.ky=co.y*10;
co.vx=vx;
co.vy=-90;
co.kx+=co.vx;
break;

/*おかし*/
case 5000:
// c3 stores the item kind passed in vx. Kinds 1800..1999 pop upward and ky is their landing y.
// Other kinds start with ky=y+32, which drives the rise animation.
co.c3=vx;
if(vx>=1800 && vx<2000){
co.vy=-75;
co.ky=y;
}else{
co.c3=vx;
co.ky=y+32;
}
gs.playR(13);
break;
case 5010:
co.con=5000; co.c3=vx;
if(vx>=1800 && vx<2000){
co.vy=-100;
co.ky=y-32;
}else{
co.c3=vx;
co.ky=y+32;
}
gs.playR(6);
break;
case 5020:
co.con=5000; co.c3=vx;
if(vx>=1800 && vx<2000){
co.vy=-120;
co.ky=y-64;
}else{
co.c3=vx;
co.ky=y+32;
}
gs.playR(6);
break;
case 5030:
// ky equals y, so kind 2100 shows no rise.
co.con=5000; co.c3=2100; co.ky=y;
gs.playR(13);
break;
}
}

public void moveEnemyMissile(){
int i,di,abdi;
for(i=0; i<80; i++){
if(co_em[i].con!=0){
CharacterObject co=co_em[i];

/*どの敵か？*/
switch(co.con){

/*モズ*/
case 500:
// Three 16-frame sprite phases, then the slot is freed on frame 49.
co.c1++;
if(co.c1<=16){
co.chip_code=80;
}else
if(co.c1<=32){
co.chip_code=81;
}else
if(co.c1<=48){
co.chip_code=82;
}else{
co.chip_code=0;
co.con=0;
}
if(co.direction==0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}
break;
case 510:
co.chip_code=85;
if(co.direction==0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}
// Rises 3 px per frame. It is freed once fully above the view or out of water.
co.y-=3;
if(co.y+31<fmap.view_y){
co.con=0;
}else{
if(isWater(co.x+15,co.y)==false){ co.con=0; }
}
break;
case 520:
co.chip_code=136;
if(co.direction==0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}
// Per-frame movement is vx/10 in whole pixels (integer division). Gravity adds 10 to vy, capped at
// 120. While capped, vx moves 1 toward zero each frame.
co.x+=co.vx/10;
co.vy+=10;
if(co.vy>120){
co.vy=120;
if(Math.Abs(co.vx)<1){
co.vx=0;
}else
if(co.vx<0){ co.vx++; }else
if(co.vx>0){ co.vx--; }
}
co.y+=co.vy/10;
if(co.y>=fmap.view_y+system_screen_height){ co.con=0; }
break;

/*マシンガン*/
case 1000:
co.chip_code=120+gc_2;
if(co.vx<=0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}

co.kx+=co.vx; co.ky+=co.vy;
co.x=co.kx/10; co.y=co.ky/10;
// Freed on a solid tile at its centre, or in water unless tdb "dengeki_mkf" is 2, or off-screen.
if(fmap.getChipCodePixel(co.x+15,co.y+15,0)>=20){
co.con=0;
}else
if(tdb.getValueInt("dengeki_mkf")!=2 && isWater(co.x+15,co.y+15)==true){
co.con=0;
}else
if(co.x+31<fmap.view_x ||
   co.x>=fmap.view_x + system_screen_width || 
   co.y+31<fmap.view_y ||
   co.y>=fmap.view_y + system_screen_height){
co.con=0;
}
break;

/*シャボン*/
case 1100:
co.chip_code=122+gc_4;
if(co.vx<=0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}

co.vy+=3;
if(co.vy>70){ co.vy=70; }
co.kx+=co.vx;
co.ky+=co.vy;
co.x=co.kx/10; co.y=co.ky/10;
if(co.y>=fmap.view_y+system_screen_height){ co.con=0; }
break;

/*アザラシ*/
case 1200:
co.chip_code=126+gc_2;
if(co.vx<=0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}
co.x+=co.vx/10;

if(fmap.getChipCodePixel(co.x+15,co.y+15,0)>=20){
co.con=0;
}else
if(co.x+31<fmap.view_x || co.x>=fmap.view_x + system_screen_width){
co.con=0;
}
break;

/*ピューマ*/
case 1300:
co.chip_code=128+gc_2;
if(co.vx<=0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}

co.vy+=5;
if(co.vy>80){ co.vy=80; }
co.x+=co.vx/10;
co.y+=co.vy/10;
if(fmap.getChipCodePixel(co.x+15,co.y+15,0)>=20){
co.con=0;
}else
if(co.y>=fmap.view_y+system_screen_height){ co.con=0; }
break;

/*魚*/
case 1400:
if(co.vx==0){
co.chip_code=170;
}else{
co.chip_code=171;
}
if(co.direction==0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}
// vx moves 2 toward zero each frame, so a launch at ±22 stops after 11 frames and then shows chip
// 170.
if(co.vx<0){ co.vx+=2; }else
if(co.vx>0){ co.vx-=2; }

co.vy+=10;
if(co.vy>30){ co.vy=30; }
co.x+=co.vx/10;
co.y+=co.vy/10;
if(fmap.getChipCodePixel(co.x+15,co.y+15,0)>=20){
// Hitting a tile switches to the 1410 animation, with c1 reset so it counts from zero.
co.con=1410;
co.c1=0;
gs.playR(19);
}else
if(co.y>=fmap.view_y+system_screen_height){ co.con=0; }
break;
case 1410:
co.c1++;
if(co.c1<=16){
co.chip_code=172;
}else
if(co.c1<=32){
co.chip_code=173;
}else
if(co.c1<=48){
co.chip_code=174;
}else{
co.chip_code=0;
co.con=0;
}
if(co.direction==0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}
break;

/*斜めクモ糸*/
case 1500:
co.chip_code=168+gc_2s;
if(co.vx<=0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}
co.kx+=co.vx; co.ky+=co.vy;
co.x=co.kx/10; co.y=co.ky/10;

// Code 1500 dies on leaving water. Code 1510 is only culled off-screen.
if(isWater(co.x+15,co.y+15)==false){
co.con=0;
}else
if(co.x+31<fmap.view_x ||
   co.x>=fmap.view_x + system_screen_width || 
   co.y+31<fmap.view_y ||
   co.y>=fmap.view_y + system_screen_height){
co.con=0;
}
break;
case 1510:
co.chip_code=168+gc_2s;
if(co.vx<=0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}
co.kx+=co.vx; co.ky+=co.vy;
co.x=co.kx/10; co.y=co.ky/10;
if(co.x+31<fmap.view_x ||
   co.x>=fmap.view_x + system_screen_width || 
   co.y+31<fmap.view_y ||
   co.y>=fmap.view_y + system_screen_height){
co.con=0;
}
break;

/*クモ糸*/
case 1600:
co.chip_code=139;
co.chip_code_r=0;
co.vy++;
if(co.vy>50){ co.vy=50; }
co.kx+=co.vx;
co.ky+=co.vy;
co.x=co.kx/10; co.y=co.ky/10;
if(co.y>=fmap.view_y+system_screen_height){ co.con=0; }
break;

/*レーザー砲*/
case 1700:
co.chip_code=3000;
// The shot stays still while c4 grows by 2 from 8 to 52, which takes 22 frames. It then aims at
// the player once, at speed 40, and only afterwards moves.
if(co.c4<52){
co.c4+=2;
if(co.c4>=52){
di=(int)(Math.Pow(co_my.x-co.x,2)+Math.Pow(co_my.y-co.y,2));
if(di>=4){
abdi=(int)(Math.Sqrt(di));
}else{
abdi=2;
}
if(abdi<8){
if(co.x>=co_my.x){ co.vx=-40; }else{ co.vx=40; }
co.vy=0;
}else{
co.vx=(co_my.x-co.x)*40/abdi;
co.vy=(co_my.y-co.y)*40/abdi;
}
}
}else{
co.kx+=co.vx; co.ky+=co.vy;
co.x=co.kx/10; co.y=co.ky/10;
}
// Culling allows a 96 px margin for the large sprite.
if(co.x+96<fmap.view_x || co.x-96>=fmap.view_x + system_screen_width || 
   co.y+96<fmap.view_y || co.y-96>=fmap.view_y + system_screen_height){ co.con=0; }
break;

/*三日月*/
case 1800:
co.chip_code=137+gc_2;
if(co.vx<=0){
co.chip_code_r=0;
}else{
co.chip_code_r=1;
}
co.vy+=5;
if(co.vy>90){ co.vy=90; }
co.kx+=co.vx;
co.ky+=co.vy;
co.x=co.kx/10; co.y=co.ky/10;

if(co.x+31<fmap.view_x || co.x>=fmap.view_x+system_screen_width || co.y>=fmap.view_y+system_screen_height){
co.con=0;
}else
if(fmap.getChipCodePixel(co.x+15,co.y,0)>=18){ /*上に当たる*/
// Snaps y to a tile boundary before exploding; y=70 becomes 64+15=79. c4 then starts the explosion
// at 30.
co.y=co.y/32*32+15;
co.con=3000;
co.c4=30;
}else
if(fmap.getChipCodePixel(co.x+15,co.y+31,0)>=18){ /*下に当たる*/
co.y=(co.y+31)/32*32-15;
co.con=3000;
co.c4=30;
}
break;

/*爆発（レーザー砲とか三日月とか）*/
case 3000:
co.chip_code=3100;
// c1 toggles every frame, so between 170 and 179 c4 grows only every other frame. The slot is
// freed at 180.
if(co.c1==0){
co.c1=1;
}else{
co.c1=0;
}
if(co.c4<90){
co.c4+=5;
}else
if(co.c4<100){
co.c4+=4;
}else
if(co.c4<120){
co.c4+=3;
}else
if(co.c4<145){
co.c4+=2;
}else
if(co.c4<170){
co.c4+=1;
}else
if(co.c4<180){
if(co.c1==1){ co.c4+=1; }
}else{
co.con=0;
}
// c3 stays at 220 until c4 reaches 130. After that it falls linearly: c4=150 gives 140, and c4=180
// gives 20.
co.c3=200;
if(co.c4>=130){
co.c3=(180-co.c4)*4;
}
co.c3+=20;
break;

/*おかし*/
case 5000:
co.chip_code=42;
co.chip_code_r=0;

switch(co.c3){
case 1100:
co.chip_code=43;
break;
case 1200:
co.chip_code=44;
break;
case 1300:
co.chip_code=45; /*ジェットパック*/
break;
case 1400:
co.chip_code=46;
break;
case 1500:
co.chip_code=47;
break;
case 1600:
co.chip_code=48; /*ドリル*/
break;
case 1700:
co.chip_code=49; /*グレネード*/
break;
case 1800:
co.chip_code=90+gc_4; /*ミルク*/
break;
case 1900:
co.chip_code=90+gc_4; /*ミルク*/
break;
case 2000:
co.chip_code=59; /*1up*/
break;
case 2100:
// Kind 2100 picks one sprite pair when config_stage_max >= 2 and stage >= config_stage_max, and
// the other pair otherwise.
if(config_stage_max>=2 && stage>=config_stage_max){
co.chip_code=98+gc_2; /*給油確定*/
}else{
co.chip_code=94+gc_2; /*ゴール*/
}
break;
}
if(co.c3>=1800 && co.c3<2000){ /*落下*/
// Falling kinds first decelerate while vy<0. They then fall at up to 80 and are clamped to ky.
if(co.vy<0){
co.vy+=5;
co.y+=co.vy/10;
}else{
if(co.y!=co.ky){
co.vy+=5;
if(co.vy>80){ co.vy=80; }
co.y+=co.vy/10;
if(co.y>=co.ky){
co.y=co.ky;
}
}
}
}else{
if(co.ky>co.y){
// Other kinds move ky one step toward y on even gc_32 frames. chip_code is offset by 1000 until ky
// reaches y.
if(gc_32%2==0){ co.ky--; }
if(co.ky>co.y){ co.chip_code+=1000; }
}
}
// Off-screen removal is skipped when config_scroll_area is 2..5.
if(config_scroll_area<2 || config_scroll_area>5){
if(co.x+31<fmap.view_x ||
   co.x>=fmap.view_x + system_screen_width || 
   co.y+31<fmap.view_y ||
   co.y>=fmap.view_y + system_screen_height){
co.con=0;
}
}
break;
}

/*消えたら*/
if(co.con<=0){
em_total--;

/*自機と当たっているか調べる*/
}else if(co_my.con>=100 && co_my.con<200){

// Pickups: within 16 px on both axes the player gets 5 points, then the kind-specific effect, then
// the slot is freed.
if(co.con>=5000){
if(Math.Abs(co_my.x-co.x)<16 && Math.Abs(co_my.y-co.y)<16){
addScore(5);
switch(co.c3){
case 1000:
my_fire_f=true;
gs.playR(7);
break;
case 1100:
varrier_con=100;
varrier_time=480;
varrier_r=210;
varrier_kakudo=30;
gs.playR(7);
break;
case 1200:
my_time+=1800; /*30秒延長*/
gs.playR(7);
break;
case 1300:
jet_con=100;
jet_fuel+=250;
gs.playR(7);
break;
case 1400:
my_helm_f=true;
gs.playR(7);
break;
case 1500:
my_tail_f=true;
my_tail_c=0;
gs.playR(7);
break;
case 1600:
my_drill_f=true;
gs.playR(7);
break;
case 1700:
my_grenade_count++;
gs.playR(7);
break;

case 1800:
gs.playR(6);
break;
case 1900:
gs.playR(6);
break;
case 2000:
my_left++;
kinoko_1up_skf=false;
gs.playR(7);
break;
case 2100: /*きのこゴール*/
addScore(100);
stage_cc=1;
gs.playR(2);
break;
}
co.con=0; em_total--;
}
}else
if(co.con==1700){ /*レーザー砲*/
if(Math.Sqrt(Math.Pow(co_my.x-co.x,2)+Math.Pow(co_my.y-co.y,2))<co.c4+8 && varrier_con!=100){
setMyMiss(1);
}
}else
if(co.con==3000){ /*爆発*/
if(Math.Sqrt(Math.Pow(co_my.x-co.x,2)+Math.Pow(co_my.y-co.y,2))<co.c4+8 && varrier_con!=100 && co.c4<170){
setMyMiss(1);
}
}else
if(co.con>=1000 && 
   Math.Abs(co_my.x-co.x)<24 && Math.Abs(co_my.y-co.y)<28){

/*バリア展開中はぶつからない*/
if(varrier_con==100){
co.con=0;
em_total--;  
}else{
setMyMiss(1);
}
}
}
}
}}

/*================================
床などのセット
================================*/
public void setYuka(int con,int x,int y){
int i;
// The slot search runs over 100 floor slots. yuka_id_max only ever rises, to the highest slot
// used.
for(i=0; i<100; i++){
if(co_yuka[i].con==0){
break;
}
}
if(i>=100){ return; }
if(i>yuka_id_max){
yuka_id_max=i;
}
CharacterObject co=co_yuka[i];
co.init();
// Default horizontal bounds start_x and c4, which several cases below replace.
co.con=con; co.start_x=x-system_screen_width-32; co.c4=x+256; co.x=x; co.y=y;
switch(con){

/*slow upperleft*/
case 500:
co.c4=co.x+64;
break;

/*slow upperright*/
case 600:
co.c4=co.x+64; co.c3=0;
break;
case 610:
// Codes 610..630 become 600 with c3 set to 1..3. Codes 710..730 map to 700 the same way.
co.con=600; co.c4=co.x+64; co.c3=1;
break;
case 620:
co.con=600; co.c4=co.x+64; co.c3=2;
break;
case 630:
co.con=600; co.c4=co.x+64; co.c3=3;
break;

/*slow lowerleft*/
case 700:
co.c4=co.x+96; co.c3=0;
break;
case 710:
co.con=700; co.c4=co.x+96; co.c3=1;
break;
case 720:
co.con=700; co.c4=co.x+96; co.c3=2;
break;
case 730:
co.con=700; co.c4=co.x+96; co.c3=3;
break;

/*horizonslow*/
case 800:
co.start_x=co.x-system_screen_width-320; co.c4=co.x+32+320; co.c3=0; co.vx=-1; 
break;
case 810:
co.con=800; co.start_x=co.x-system_screen_width-320; co.c4=co.x+32+320; co.c3=0; co.vx=1;
break;

/*ウェイト床*/
case 1000:
co.x=x-32; co.ky=y; co.width=96; co.height=64;
co.start_x=co.x-system_screen_width-256; co.c4=co.x+96+256;
break;

/*震動*/
case 1100:
co.x=x+8; co.ky=y; co.y=co.ky-192;
co.vy=20; co.width=80; co.height=14;
break;

/*消える床*/
case 1200:
co.kx=x; co.x=co.kx+208;
if(lr_f==true){
// With lr_f set, kx moves 8 right and x ends up at x+200 instead of x+208.
co.kx=x+8; co.x=co.kx+208-16;
}
co.y=y+8; co.c4=co.kx+208+128; co.vx=-10;
co.width=80; co.height=14;
break;
case 1210:
co.con=1200; co.kx=x; co.x=co.kx+208;
if(lr_f==true){
co.kx=x+8; co.x=co.kx+208-16;
}
co.y=y+8; co.c4=co.kx+208+128+320; co.vx=-10;
co.width=80; co.height=14;
break;
case 1220:
co.con=1200; co.kx=x+320; co.x=co.kx;
if(lr_f==true){
co.kx=x+320+8; co.x=co.kx;
}
co.y=y+8; co.c4=co.kx+208+128+320; co.vx=10;
co.width=80; co.height=14;
break;

/*波床*/
case 1300:
co.x=x; co.y=y; co.vy=0; co.width=96; co.height=14;
break;
case 1310:
co.x=x; co.y=y; co.vy=0; co.width=96; co.height=14;
break;

/*手すり*/
case 1400:
co.kx=x+160; co.ky=y; co.c2=300; co.c3=-5;
// Places the floor on a circle of radius 128 around (kx-24, ky+9). The angle c2 is scaled by
// 3.14/1800, so 300 gives about 0.52 rad. Code 1401 starts at 3300 with c3 of the opposite sign.
co.x=co.kx-32+8+(int)(Math.Cos(co.c2*3.14f/1800f)*128);
co.y=co.ky+9+(int)(Math.Sin(co.c2*3.14f/1800f)*128);
co.width=80; co.height=14;
co.start_x=x-system_screen_width-32;
co.c4=x+320+64;
break;
case 1401:
co.con=1400; 
co.kx=x+160; co.ky=y; co.c2=3300; co.c3=5;
co.x=co.kx-32+8+(int)(Math.Cos(co.c2*3.14f/1800f)*128);
co.y=co.ky+9+(int)(Math.Sin(co.c2*3.14f/1800f)*128);
co.start_x=x-system_screen_width-32;
co.c4=x+320+64;
co.width=80; co.height=14;
break;

/*川の床*/
case 1500:
co.x=x; co.y=y+16; co.vx=0;
co.c4=fmap.view_x_max;
co.width=64; co.height=32;
break;

/*クモの糸出現*/
case 1600:
co.width=32; co.height=32;
break;

}
// A floor placed at or beyond the last map column is freed at once.
if(co.x>=(fmap.map_width-1)*32){ /*マップ外は消えるのでここで対策*/
co.con=0;
}
}

}}
