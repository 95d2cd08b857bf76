// Functions called by the pages that a project save writes into Web/ (HtmlFactory).
// 跳页: open another page of the project.
function zvGoto(url) { window.location.href = url; }
// 换帧: show another sub page in the page container (an iframe with this id).
function zvFrame(id, url) { var f = document.getElementById(id); if (f) f.src = url; }
// 发送指令: send the hex command without leaving the page; the answer lands in the hidden postresult frame.
function zvSend(hex) { var f = document.getElementsByName('postresult')[0]; if (f) f.src = 'send?cmd=' + encodeURIComponent(hex); }
// Show image src in a button layer (pressed / released).
function zvImg(layer, src) { var i = layer.getElementsByTagName('img')[0]; if (i) i.src = src; }
// Switch button: each click shows the other of its two images.
function zvToggle(layer, on, off) { var i = layer.getElementsByTagName('img')[0]; if (!i) return; layer.zvOff = !layer.zvOff; i.src = layer.zvOff ? off : on; }
